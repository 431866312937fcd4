/*
 * Receives spawn and freeze notices from a factory on the same object. Both do nothing unless a
 * subclass overrides them.
 */
using UnityEngine;

public class RunnerObjectManager : MonoBehaviour 
{
	public RunnerObjectManager()
	{
	}
	
	public virtual void NotifySpawn(RunnerObjectInstance instance)
	{
	}
	
	public virtual void NotifyFreeze(RunnerObjectInstance instance)
	{
	}
}

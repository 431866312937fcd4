/*
 * Base state: StateMachine calls OnEnter, then OnExecute each physics step, then OnExit. Awake
 * finds the machine on the same object.
 */
using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/State")]
public class State : MonoBehaviour 
{
	protected StateMachine _stateMachine;
	
	protected virtual void Awake()
	{
		_stateMachine = GetComponent<StateMachine>();
	}
	
	public virtual void OnEnter()
	{
	}
	
	public virtual void OnExecute()
	{
	}
	
	public virtual void OnExit()
	{
	}
}

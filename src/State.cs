using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/State")]
public class State : MonoBehaviour 
{
	StateMachine _stateMachine;
	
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

using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateDead")]
public class RunnerStateDead : RunnerState 
{
	bool _mustDie;
	
	public override void OnEnter()
	{
	}
	
	public void ToDead_Trans()
	{
	}
		
	public void OnDie()
	{
	}
}

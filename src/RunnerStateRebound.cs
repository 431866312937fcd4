using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateRebound")]
public class RunnerStateRebound : RunnerState 
{
	float _configTimeRebound;
	
	float _timeRebound;
	float _timeEnterRebound;
	
	RunnerStateAttack _runnerStateAttack;
	RunnerStateExplode _runnerStateExplode;
	RunnerStateDead _runnerStateDead;

	void Start()
	{
	}
	
	/// <summary>
	/// Must be called before entering, so the rebound has a destination.
	/// </summary>
	public void SetTargetPosition(Vector3 position)
	{
	}
	
	public override void OnEnter()
	{
	}
	
	public override void OnExecute()
	{
	}

	public override void OnExit()
	{
	}
	
	private void ReboundToFall_Trans()
	{
	}
	
	private void ReboundToAttack_Trans()
	{
	}
	
	private void ReboundToExplode_Trans()
	{
	}
	
	private void ReboundToLand_Trans()
	{
	}
	
	private void ReboundToDead_Trans()
	{
	}
	
}

using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateRun")]
public class RunnerStateRun : RunnerState
{
	RunnerStateJump _runnerStateJump;
	RunnerStateAttack _runnerStateAttack;
	RunnerStateExplode _runnerStateExplode;
	RunnerStateDead _runnerStateDead;

	void Start()
	{
	}
	
	public override void OnEnter()
	{
	}

	public override void OnExecute()
	{		
	}
	
	private void RunToJump_Trans()
	{
	}

	private void RunToAttack_Trans()
	{
	}

	private void RunToExplode_Trans()
	{
	}

	private void RunToDead_Trans()
	{
	}
}

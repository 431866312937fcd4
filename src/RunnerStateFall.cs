using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateFall")]
public class RunnerStateFall : RunnerState 
{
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

	private void FallToAttack_Trans()
	{
	}

	private void FallToExplode_Trans()
	{
	}
	
	private void FallToLand_Trans()
	{
	}

	private void FallToDead_Trans()
	{
	}
}

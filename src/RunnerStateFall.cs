/*
 * Falling state: loops the fall clip, and each physics step checks attack, explosion, landing and
 * falling out, in that order. StateMachine keeps only the first change asked for during a step, so
 * an attack request wins over landing in the same step.
 */
using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateFall")]
public class RunnerStateFall : RunnerState 
{
	RunnerStateAttack _runnerStateAttack;
	RunnerStateExplode _runnerStateExplode;
	RunnerStateDead _runnerStateDead;

	void Start()
	{
		_runnerStateAttack = GetComponent<RunnerStateAttack>();
		_runnerStateExplode = GetComponent<RunnerStateExplode>();
		_runnerStateDead = GetComponent<RunnerStateDead>();
	}

	public override void OnEnter()
	{
		_runner.PlayAnimation(RunnerAnimation.fall);
	}

	public override void OnExecute()
	{
		FallToAttack_Trans();
		FallToExplode_Trans();
		FallToLand_Trans();
		FallToDead_Trans();
	}

	private void FallToAttack_Trans()
	{
		_runnerStateAttack.ToAttack_Trans();
	}

	private void FallToExplode_Trans()
	{
		_runnerStateExplode.ToExplode_Trans();
	}
	
	private void FallToLand_Trans()
	{
		if(_runner.IsOnGround())
			_stateMachine.ChangeState("RunnerStateLand");
	}

	private void FallToDead_Trans()
	{
		if(HasFallenOut())
			_runnerStateDead.ToDead_Trans();
	}
}

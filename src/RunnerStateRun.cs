/*
 * Running state: plays the run loop and each physics step resets the horizontal speed, then checks
 * jump, attack, explosion and falling out in that order. A touch on the ground asks for a jump,
 * and an attack is only requested off the ground, so running off an edge does not change state
 * until a touch comes.
 */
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
		_runnerStateJump = GetComponent<RunnerStateJump>();
		_runnerStateAttack = GetComponent<RunnerStateAttack>();
		_runnerStateExplode = GetComponent<RunnerStateExplode>();
		_runnerStateDead = GetComponent<RunnerStateDead>();
	}
	
	public override void OnEnter()
	{
		_runner.PlayAnimation(RunnerAnimation.run);
	}

	/// <summary>
	/// Footsteps follow from being on the ground (RunnerSFXController).
	/// </summary>
	public override void OnExecute()
	{		
		// Reapplied every step, overwriting whatever horizontal speed the physics left.
		_runner.ApplyHorizontalVelocity();
		
		RunToJump_Trans();
		RunToAttack_Trans();
		RunToExplode_Trans();
		RunToDead_Trans();
	}
	
	private void RunToJump_Trans()
	{
		_runnerStateJump.ToJump_Trans();
	}

	/// <summary>
	/// Once the hero has run off an edge a touch attacks.
	/// </summary>
	private void RunToAttack_Trans()
	{
		_runnerStateAttack.ToAttack_Trans();
	}

	private void RunToExplode_Trans()
	{
		_runnerStateExplode.ToExplode_Trans();
	}

	private void RunToDead_Trans()
	{
		if(HasFallenOut())
			_runnerStateDead.ToDead_Trans();
	}
}

/*
 * Landing state: clears the jump count and the double-jump flag, sets the target state to forward,
 * then plays the landing clip, dust and step sound. The move to run is checked before jump and
 * explosion, and StateMachine keeps the first change asked for in a step, so while the runner is
 * on the ground the move to run comes first.
 */
using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateLand")]
public class RunnerStateLand : RunnerState 
{
	RunnerStateJump _runnerStateJump;
	RunnerStateExplode _runnerStateExplode;

	void Start()
	{
		_runnerStateJump = GetComponent<RunnerStateJump>();
		_runnerStateExplode = GetComponent<RunnerStateExplode>();
	}

	/// <summary>
	/// Back on the ground: the jumps are counted again from none.
	/// </summary>
	public override void OnEnter()
	{		
		_runner.currentJump = 0;
		_runner.dualJump = false;
		_runner._targetState = RunnerController.RunnerState.forward;
		
		_runner.PlayAnimation(RunnerAnimation.land);
		_runner.PlayFX(RunnerFX.dustLand);
		_runner.PlaySFX(RunnerSFX.land);
	}

	public override void OnExecute()
	{
		LandToRun_Trans();
		LandToJump_Trans();
		LandToExplode_Trans();
	}

	private void LandToRun_Trans()
	{
		if(_runner.IsOnGround())
			_stateMachine.ChangeState("RunnerStateRun");
	}

	private void LandToJump_Trans()
	{	
		_runnerStateJump.ToJump_Trans();
	}

	private void LandToExplode_Trans()
	{
		_runnerStateExplode.ToExplode_Trans();
	}
}

using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateStand")]
public class RunnerStateStand : RunnerState 
{
	/// <summary>
	/// The hero waits in the air, without gravity, until the run gives it a speed.
	/// </summary>
	public override void OnEnter()
	{
		rigidbody.useGravity = false;
		rigidbody.velocity = Vector3.zero;
		_runner.PlayAnimation(RunnerAnimation.storyRun);
	}

	public override void OnExecute()
	{
		StandToFall_Trans();
	}

	private void StandToFall_Trans()
	{
		if(_runner.runSpeed > 0)
		{
			rigidbody.useGravity = true;
			_stateMachine.ChangeState("RunnerStateFall");
		}
	}		
}

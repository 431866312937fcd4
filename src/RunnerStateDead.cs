using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateDead")]
public class RunnerStateDead : RunnerState 
{
	bool _mustDie;
	
	public override void OnEnter()
	{
		_mustDie = true;
		rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 0);
		
		_runner.PlayAnimation(RunnerAnimation.hurt);
		_runner.PlayFX(RunnerFX.hitRunner);
		_runner.PlaySFX(RunnerSFX.hurt);
		
		OnDie();
	}
	
	/// <summary>
	/// The hero dies once. A request that another transition of the same step won is asked
	/// again, so death is marked only once it has come.
	/// </summary>
	public void ToDead_Trans()
	{
		if(_mustDie)
			return;
		
		_stateMachine.ChangeState("RunnerStateDead");
	}
		
	/// <summary>
	/// Ends the run: the drama saves it and the HUD fades out to the end screen.
	/// </summary>
	public void OnDie()
	{
		((DramaManager)FindObjectOfType(typeof(DramaManager))).NotifyRunnerDead();
		((HUDManager)FindObjectOfType(typeof(HUDManager))).NotifyRunnerDead();
	}
}

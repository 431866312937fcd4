using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateLand")]
public class RunnerStateLand : RunnerState 
{
	RunnerStateJump _runnerStateJump;
	RunnerStateExplode _runnerStateExplode;

	void Start()
	{
	}

	public override void OnEnter()
	{		
	}

	public override void OnExecute()
	{
	}

	private void LandToRun_Trans()
	{
	}

	private void LandToJump_Trans()
	{	
	}

	private void LandToExplode_Trans()
	{
	}
}

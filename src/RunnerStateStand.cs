using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateStand")]
public class RunnerStateStand : RunnerState 
{
	public override void OnEnter()
	{
	}

	public override void OnExecute()
	{
	}

	private void StandToFall_Trans()
	{
	}		
}

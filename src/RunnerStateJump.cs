using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateJump")]
public class RunnerStateJump : RunnerState 
{
	public float _configJumpForce;
	public float _configTimeJumpHold;
	
	float _timeEnterJump;
	bool _canJump;
	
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
	
	public override void OnExit()
	{
	}

	private void JumpToFall_Trans()
	{
	}
	
	private void JumpToExplode_Trans()
	{
	}
	
	private void JumpToDead_Trans()
	{
	}

	public void ToJump_Trans()
	{
	}

	void FixedUpdate()
	{
	}
}

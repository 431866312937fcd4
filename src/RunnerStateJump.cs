using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateJump")]
public class RunnerStateJump : RunnerState 
{
	public float _configJumpForce;
	public float _configTimeJumpHold;
	
	float _timeEnterJump;
	bool _canJump;
	bool _touchBegan;
	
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
		_timeEnterJump = Time.time;
		_canJump = true;
		_runner.currentJump++;
		
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, _configJumpForce, 0);
		
		_runner.PlayAnimation(RunnerAnimation.jump);
		_runner.PlayFX(RunnerFX.cloud);
		_runner.PlaySFX(RunnerSFX.jump);
	}

	public override void OnExecute()
	{
		_runner.ApplyHorizontalVelocity();
		
		JumpToFall_Trans();
		JumpToExplode_Trans();
		JumpToDead_Trans();
	}
	
	public override void OnExit()
	{
		_canJump = false;
	}

	private void JumpToFall_Trans()
	{
		if(rigidbody.velocity.y < 0)
			_stateMachine.ChangeState("RunnerStateFall");
	}
	
	private void JumpToExplode_Trans()
	{
		_runnerStateExplode.ToExplode_Trans();
	}
	
	private void JumpToDead_Trans()
	{
		if(HasFallenOut())
			_runnerStateDead.ToDead_Trans();
	}

	/// <summary>
	/// A touch that begins while the hero runs or lands asks for a jump at the next step.
	/// </summary>
	void OnTouchBegin()
	{
		_touchBegan = _stateMachine.GetCurrentState() is RunnerStateRun || _stateMachine.GetCurrentState() is RunnerStateLand;
	}

	/// <summary>
	/// A touch that began on the ground jumps.
	/// </summary>
	public void ToJump_Trans()
	{
		if(_touchBegan && _runner.IsOnGround())
			_stateMachine.ChangeState("RunnerStateJump");
		_touchBegan = false;
	}

	/// <summary>
	/// Holding the touch keeps the hero going up, for at most _configTimeJumpHold seconds.
	/// </summary>
	void FixedUpdate()
	{
		if(!_canJump)
			return;
		
		if(Input.GetMouseButton(0) && Time.time - _timeEnterJump < _configTimeJumpHold)
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, _configJumpForce, 0);
		else
			_canJump = false;
	}
}

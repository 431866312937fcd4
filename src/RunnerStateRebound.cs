/*
 * Rebound state after an attack. The attack state sets the target point, and OnEnter sets a
 * ballistic velocity that reaches it in the configured rebound time and marks the runner's target
 * state as rebound until exit. Each step it updates the elapsed time, then checks fall, attack,
 * explosion, landing and falling out in that order, and the first change asked for wins.
 */
using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateRebound")]
public class RunnerStateRebound : RunnerState 
{
	float _configTimeRebound;
	
	float _timeRebound;
	float _timeEnterRebound;
	Vector3 _targetPosition;
	
	RunnerStateAttack _runnerStateAttack;
	RunnerStateExplode _runnerStateExplode;
	RunnerStateDead _runnerStateDead;

	void Start()
	{
		_configTimeRebound = GameObject.Find("GameConfig").GetComponent<GameConfigController>().GetConfigTimeRebound();
		
		_runnerStateAttack = GetComponent<RunnerStateAttack>();
		_runnerStateExplode = GetComponent<RunnerStateExplode>();
		_runnerStateDead = GetComponent<RunnerStateDead>();
	}
	
	/// <summary>
	/// Must be called before the state is entered, since OnEnter aims at the stored point.
	/// </summary>
	public void SetTargetPosition(Vector3 position)
	{
		_targetPosition = position;
	}
	
	/// <summary>
	/// An arc that reaches the target after _configTimeRebound seconds.
	/// </summary>
	public override void OnEnter()
	{
		_timeEnterRebound = Time.time;
		_runner._targetState = RunnerController.RunnerState.rebound;
		
		_runner.SetVelocityForLandingAt(_targetPosition, _configTimeRebound);
		_runner.PlayAnimation(RunnerAnimation.rebound);
	}
	
	public override void OnExecute()
	{
		// Computed before the checks so that the fall check sees this step's time.
		_timeRebound = Time.time - _timeEnterRebound;
		
		ReboundToFall_Trans();
		ReboundToAttack_Trans();
		ReboundToExplode_Trans();
		ReboundToLand_Trans();
		ReboundToDead_Trans();
	}

	public override void OnExit()
	{
		_runner._targetState = RunnerController.RunnerState.forward;
	}
	
	private void ReboundToFall_Trans()
	{
		// Once the arc's time is used up without ground underfoot, the runner goes on in the fall
		// state.
		if(_timeRebound >= _configTimeRebound)
			_stateMachine.ChangeState("RunnerStateFall");
	}
	
	private void ReboundToAttack_Trans()
	{
		_runnerStateAttack.ToAttack_Trans();
	}
	
	private void ReboundToExplode_Trans()
	{
		_runnerStateExplode.ToExplode_Trans();
	}
	
	private void ReboundToLand_Trans()
	{
		if(_runner.IsOnGround())
			_stateMachine.ChangeState("RunnerStateLand");
	}
	
	private void ReboundToDead_Trans()
	{
		if(HasFallenOut())
			_runnerStateDead.ToDead_Trans();
	}
	
}

using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateExplode")]
public class RunnerStateExplode : RunnerState 
{
	/// <summary>
	/// How far ahead of the hero to aim the landing after an explosion.
	/// </summary>
	float _configLandingDistance;
	
	/// <summary>
	/// How long the throw lasts, at the pace of the run.
	/// </summary>
	float _timeExplode;
	float _timeEnterExplode;
	bool _explode;
	
	RunnerStateAttack _runnerStateAttack;
	RunnerStateDead _runnerStateDead;

	void Start()
	{
		_configLandingDistance = GameObject.Find("GameConfig").GetComponent<GameConfigController>().GetConfigLandingDistance();
		
		_runnerStateAttack = GetComponent<RunnerStateAttack>();
		_runnerStateDead = GetComponent<RunnerStateDead>();
	}

	/// <summary>
	/// The blast throws the hero to land _configLandingDistance ahead at its own height.
	/// </summary>
	public override void OnEnter()
	{
		_timeEnterExplode = Time.time;
		_timeExplode = _configLandingDistance / Mathf.Max(_runner.runSpeed, 1);
		
		rigidbody.useGravity = true;
		_runner.SetVelocityForLandingAt(transform.position + new Vector3(_configLandingDistance, 0, 0), _timeExplode);
		
		_runner.PlayAnimation(RunnerAnimation.hurt);
		_runner.PlayFX(RunnerFX.assOnFire);
		_runner.PlaySFX(RunnerSFX.hurt);
	}

	public override void OnExecute()
	{
		ExplodeToFall_Trans();
		ExplodeToAttack_Trans();
		ExplodeToLand_Trans();
		ExplodeToDead_Trans();
	}
	
	public override void OnExit()
	{	
		_runner.StopFX(RunnerFX.assOnFire);
	}

	/// <summary>
	/// Past the landing time with no ground under it, the hero falls on.
	/// </summary>
	private void ExplodeToFall_Trans()
	{
		if(Time.time - _timeEnterExplode > _timeExplode)
			_stateMachine.ChangeState("RunnerStateFall");
	}
	
	private void ExplodeToAttack_Trans()
	{
		_runnerStateAttack.ToAttack_Trans();
	}

	private void ExplodeToLand_Trans()
	{
		if(_runner.IsOnGround())
			_stateMachine.ChangeState("RunnerStateLand");
	}
	
	private void ExplodeToDead_Trans()
	{
		if(HasFallenOut())
			_runnerStateDead.ToDead_Trans();
	}

	public void ToExplode_Trans()
	{
		if(_explode)
		{
			_explode = false;
			_stateMachine.ChangeState("RunnerStateExplode");
		}
	}
	
	public void OnExplosion()
	{
		_explode = true;
	}
}

using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateAttack")]
public class RunnerStateAttack : RunnerState 
{
	float _configAttackSpeedup;
	float _timeAttack;
	float _timeEnterAttack;
	bool _canAttack;
	bool _enemyHit;
	bool _attacking;
	/// <summary>
	/// Counts attacks in a row, starting at zero.
	/// </summary>
	int _attackCount = 0;
	
	GameObject _target;
	
	RunnerStateJump _runnerStateJump;
	RunnerStateRebound _runnerStateRebound;
	RunnerStateExplode _runnerStateExplode;
	RunnerStateDead _runnerStateDead;

	void Start()
	{
		_configAttackSpeedup = GameObject.Find("GameConfig").GetComponent<GameConfigController>().GetConfigAttackSpeedup();
		// how long a dash lasts when it meets nobody
		_timeAttack = 0.4f;
		
		_runnerStateJump = GetComponent<RunnerStateJump>();
		_runnerStateRebound = GetComponent<RunnerStateRebound>();
		_runnerStateExplode = GetComponent<RunnerStateExplode>();
		_runnerStateDead = GetComponent<RunnerStateDead>();
	}
	
	/// <summary>
	/// Once the run is under way a touch in the air asks for an attack; on the ground a touch jumps.
	/// </summary>
	void OnTouchBegin()
	{
		if(_runner.runSpeed > 0 && !_runner.IsOnGround())
			_canAttack = true;
	}

	/// <summary>
	/// The target explodes, and the hero rebounds from it.
	/// </summary>
	public void OnEnemyHit()
	{
		if(_target)
			_target.GetComponent<EnemyController>().TriggerExplosion();
		
		_enemyHit = true;
		_runner.PlayFX(RunnerFX.hitEnemy);
		_runner.PlaySFX(RunnerSFX.hit);
	}

	/// <summary>
	/// Dashes towards the nearest living enemy ahead, or straight ahead when there is none.
	/// </summary>
	public override void OnEnter()
	{
		_timeEnterAttack = Time.time;
		_enemyHit = false;
		_attacking = true;
		_attackCount++;
		
		_runner.currentJump++;
		_runner.dualJump = _runner.currentJump >= 2;
		
		_target = null;
		float nearest = 3f;
		foreach(EnemyController enemy in FindObjectsOfType(typeof(EnemyController)))
		{
			Vector3 toEnemy = enemy.transform.position - transform.position;
			// a dead enemy's letter is off
			if(toEnemy.x > 0 && toEnemy.magnitude < nearest && Mathf.Abs(toEnemy.y) < 1.5f && enemy.GetComponent<LetterController>().enabled)
			{
				nearest = toEnemy.magnitude;
				_target = enemy.gameObject;
			}
		}
		
		rigidbody.velocity = new Vector3(_runner.runSpeed * _configAttackSpeedup, 0, 0);
		
		_runner.PlayAnimation(RunnerAnimation.attack);
		_runner.PlayFX(RunnerFX.swordAttack);
		_runner.PlaySFX(RunnerSFX.attack);
	}

	public override void OnExecute()
	{
		AttackToRebound_Trans();
		AttackToExplode_Trans();
		AttackToDead_Trans();
	}
	
	public override void OnExit()
	{
		_attacking = false;
		_canAttack = false;
	}
	
	/// <summary>
	/// A hit, or a dash that met nobody, bounces the hero on ahead at the height it reached.
	/// </summary>
	private void AttackToRebound_Trans()
	{
		if(_enemyHit || Time.time - _timeEnterAttack >= _timeAttack)
		{
			float timeRebound = GameObject.Find("GameConfig").GetComponent<GameConfigController>().GetConfigTimeRebound();
			_runnerStateRebound.SetTargetPosition(transform.position + new Vector3(_runner.runSpeed * timeRebound, 0, 0));
			_stateMachine.ChangeState("RunnerStateRebound");
		}
	}

	private void AttackToExplode_Trans()
	{
		_runnerStateExplode.ToExplode_Trans();
	}
	
	private void AttackToDead_Trans()
	{
		if(HasFallenOut())
			_runnerStateDead.ToDead_Trans();
	}
	
	public void ToAttack_Trans()
	{
		if(_canAttack)
		{
			_canAttack = false;
			_stateMachine.ChangeState("RunnerStateAttack");
		}
	}
	
	/// <summary>
	/// The dash homes in on the target and strikes it just before the two would touch.
	/// </summary>
	void FixedUpdate()
	{
		if(!_attacking || _enemyHit || !_target || !_target.active)
			return;
		
		float speed = _runner.runSpeed * _configAttackSpeedup;
		Vector3 toTarget = _target.transform.position - transform.position;
		
		if(toTarget.magnitude < 0.5f + speed * Time.deltaTime)
			_runner.OnEnemyHit();
		else
			rigidbody.velocity = toTarget.normalized * speed;
	}
}

using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateAttack")]
public class RunnerStateAttack : RunnerState 
{
	float _configAttackSpeedup;
	float _timeAttack;
	float _timeEnterAttack;
	bool _canAttack;
	bool _enemyHit;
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
	}
	
	void OnTouchBegin()
	{
	}

	public void OnEnemyHit()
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
	
	private void AttackToRebound_Trans()
	{
	}

	private void AttackToExplode_Trans()
	{
	}
	
	private void AttackToDead_Trans()
	{
	}
	
	public void ToAttack_Trans()
	{
	}
	
	void FixedUpdate()
	{
	}
}

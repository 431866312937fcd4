using UnityEngine;

[AddComponentMenu("Scripts/StateMachine/RunnerStateExplode")]
public class RunnerStateExplode : RunnerState 
{
	/// <summary>
	/// How far ahead of the hero to aim the landing after an explosion.
	/// </summary>
	float _configLandingDistance;
	
	float _timeExplode;
	float _timeEnterExplode;
	bool _explode;
	
	RunnerStateAttack _runnerStateAttack;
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

	private void ExplodeToFall_Trans()
	{
	}
	
	private void ExplodeToAttack_Trans()
	{
	}

	private void ExplodeToLand_Trans()
	{
	}
	
	private void ExplodeToDead_Trans()
	{
	}

	public void ToExplode_Trans()
	{
	}
	
	public void OnExplosion()
	{
	}
}

using UnityEngine;

/// <summary>
/// Central hub for the hero: other states and controllers call through here for animation, effects,
/// sounds and physics.
/// </summary>
public class RunnerController : MonoBehaviour 
{
	RunnerAnimationController _runnerAnimationController;
	RunnerFXController _runnerFXController;
	RunnerSFXController _runnerSFXController;
	StateMachine _sm;
	
	RunnerStateAttack _runnerStateAttack;
	State _runnerStateRebound;
	RunnerStateDead _runnerStateDead;
	RunnerStateExplode _runnerStateExplode;
	
	RunnerCameraController _runnerCameraController;
	
	/// <summary>
	/// The previous and current ground flags are compared to detect the frame of landing or leaving
	/// the ground.
	/// </summary>
	bool _isOnGround;
	bool _wasOnGround;
	bool _hitAssOnGround;
	
	bool _lastAttackAnimationWasSword;
	
	bool _paused;
	/// <summary>
	/// Holds the gravity setting saved by Pause so Resume can restore it.
	/// </summary>
	bool _backupGravity;
	
	ContactPoint __contact;
	
	public enum RunnerState
	{
		forward,
		rebound,
	}
	
	public float runSpeed;
	/// <summary>
	/// Jumps and attacks since the hero left the ground; dualJump is set while the second is under way.
	/// </summary>
	public int currentJump;
	public bool dualJump;
	public RunnerState _targetState = RunnerState.forward;

	public void PlayAnimation(RunnerAnimation anim)
	{
	}

	public void PlayAnimation(RunnerAnimation anim, float time)
	{
	}

	public void PlayFX(RunnerFX fx)
	{
	}

	public void StopFX(RunnerFX fx)
	{		
	}

	public void PlaySFX(RunnerSFX sfx)
	{
	}
	
	public void Pause()
	{
	}
	
	public void Resume()
	{
	}
	
	void Start ()
	{
	}
	
	void FixedUpdate()
	{
	}

	public void OnCollisionEnter(Collision collision)
	{
	}
	
	void DebugContactPoint()
	{
	}

	public void ApplyHorizontalVelocity()
	{
	}

	/// <summary>
	/// Sets velocity so the body reaches the given position after t seconds; t must not be zero.
	/// </summary>
	public void SetVelocityForLandingAt(Vector3 position, float t)
	{
	}

	public void SetLastAttackAnimationWasSword(bool wasSword)
	{
	}

	public void OnRunnerHit()
	{
	}
	
	/// <summary>
	/// Entry point for enemy contact, separate from OnRunnerHit, which handles the hero being hurt.
	/// </summary>
	public void OnEnemyHit()
	{
	}
	
	public void OnExplosion()
	{
	}
}

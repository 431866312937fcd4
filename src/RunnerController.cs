/*
 * Hub of the runner object. Start finds the animation, particle, sound and state components on the
 * same object and forwards play requests to them, so the states talk only to this component. It
 * keeps the on-ground flag: a contact whose normal points up sets it, FixedUpdate clears it
 * whenever the vertical speed exceeds 0.01, and the states read it through IsOnGround. A wall
 * ahead, enemy hits and explosions are passed to the dead, attack and explode states. Start also
 * aims the camera at the runner, subscribes to input and enters the stand state.
 */
using UnityEngine;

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
	
	bool _isOnGround;
	bool _wasOnGround;
	bool _hitAssOnGround;
	
	bool _lastAttackAnimationWasSword;
	
	bool _paused;
	bool _backupGravity;
	
	ContactPoint __contact;
	
	public enum RunnerState
	{
		forward,
		rebound,
	}
	
	/// <summary>
	/// The stand state waits while this is 0, and the FX controller streams effects instead of
	/// bursting them while it is 0.
	/// </summary>
	public float runSpeed;
	/// <summary>
	/// Jumps and attacks since the hero left the ground; dualJump is set while the second is under way.
	/// </summary>
	public int currentJump;
	public bool dualJump;
	/// <summary>
	/// Set to rebound while a rebound arc flies and back to forward by the rebound and land states.
	/// </summary>
	public RunnerState _targetState = RunnerState.forward;

	public void PlayAnimation(RunnerAnimation anim)
	{
		_runnerAnimationController.PlayAnimation(anim);
	}

	public void PlayAnimation(RunnerAnimation anim, float time)
	{
		_runnerAnimationController.PlayAnimation(anim, time);
	}

	public void PlayFX(RunnerFX fx)
	{
		_runnerFXController.PlayFX(fx);
	}

	public void StopFX(RunnerFX fx)
	{		
		_runnerFXController.StopFX(fx);
	}

	public void PlaySFX(RunnerSFX sfx)
	{
		_runnerSFXController.PlaySFX(sfx);
	}
	
	public void Pause()
	{
		_paused = true;
		_sm.Pause();
		// Gravity is saved and switched off so the body stays put while the states are paused, and
		// Resume restores the saved value.
		_backupGravity = rigidbody.useGravity;
		rigidbody.useGravity = false;
	}
	
	public void Resume()
	{
		_paused = false;
		_sm.Resume();
		rigidbody.useGravity = _backupGravity;
	}
	
	public bool IsOnGround()
	{
		return _isOnGround;
	}
	
	void Start ()
	{
		_runnerAnimationController = GetComponent<RunnerAnimationController>();
		_runnerFXController = GetComponent<RunnerFXController>();
		_runnerSFXController = GetComponent<RunnerSFXController>();
		_sm = GetComponent<StateMachine>();
		
		_runnerStateAttack = GetComponent<RunnerStateAttack>();
		_runnerStateRebound = GetComponent<RunnerStateRebound>();
		_runnerStateDead = GetComponent<RunnerStateDead>();
		_runnerStateExplode = GetComponent<RunnerStateExplode>();
		
		_runnerCameraController = GameObject.Find("Runner_Camera").GetComponent<RunnerCameraController>();
		_runnerCameraController.SetTarget(gameObject);
		
		// touches reach the states through messages to this object
		((InputManager)FindObjectOfType(typeof(InputManager))).Subscribe(gameObject);
		
		_sm.ChangeState("RunnerStateStand");
	}
	
	/// <summary>
	/// Resting on the ground leaves no vertical speed; any other speed means the hero has left it.
	/// </summary>
	void FixedUpdate()
	{
		// The small threshold lets tiny numerical drift still count as resting.
		if(Mathf.Abs(rigidbody.velocity.y) > 0.01f)
			_isOnGround = false;
	}

	public void OnCollisionEnter(Collision collision)
	{
		// Only the first contact point is used. A normal y above 0.5 means a surface within 60
		// degrees of flat beneath the runner, and a normal x below -0.5 means a face pointing back
		// at the runner as it moves right.
		__contact = collision.contacts[0];
		DebugContactPoint();
		
		// ground below, or a wall ahead
		if(__contact.normal.y > 0.5f)
			_isOnGround = true;
		else if(__contact.normal.x < -0.5f)
			OnRunnerHit();
	}
	
	void DebugContactPoint()
	{
		if(DevConfig._debugGame)
			print("Contact at " + __contact.point + " normal " + __contact.normal);
	}

	public void ApplyHorizontalVelocity()
	{
		rigidbody.velocity = new Vector3(runSpeed, rigidbody.velocity.y, 0);
	}

	public void SetVelocityForLandingAt(Vector3 position, float t)
	{
		// p = p0 + v t + g t^2 / 2
		Vector3 gravity = rigidbody.useGravity ? Physics.gravity : Vector3.zero;
		// Solving the formula for v gives v = (p - p0) / t - g t / 2. Example: 4 units ahead in
		// 0.5 s with g = (0, -9.81, 0) gives v = (8, 2.45, 0), and with gravity off the path is a
		// straight line.
		rigidbody.velocity = (position - transform.position) / t - gravity * (t / 2);
	}

	public void SetLastAttackAnimationWasSword(bool wasSword)
	{
		_lastAttackAnimationWasSword = wasSword;
	}

	public void OnRunnerHit()
	{
		// ToDead_Trans ignores the request once death has been entered.
		_runnerStateDead.ToDead_Trans();
	}
	
	public void OnEnemyHit()
	{
		_runnerStateAttack.OnEnemyHit();
	}
	
	public void OnExplosion()
	{
		_runnerStateExplode.OnExplosion();
	}
}

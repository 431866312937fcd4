using UnityEngine;

/// <summary>
/// Plays hero sounds through a small ring of audio sources so overlapping clips do not cut each
/// other off.
/// </summary>
public class RunnerSFXController : MonoBehaviour
{
	/// <summary>
	/// With 4 sources, a fifth sound reuses the oldest source in the ring.
	/// </summary>
	const int _audioSourcePoolSize = 4;
	/// <summary>
	/// At 0.2 seconds, footsteps sound about five times per second while running.
	/// </summary>
	const float _footstepInterval = 0.2f;

	public AudioClip _SFXHit;	
	public AudioClip _SFXJump;
	public AudioClip _SFXFootstep1;
	public AudioClip _SFXFootstep2;
	public AudioClip _SFXHurt;

	StateMachine _sm;
	RunnerController _runnerController;

	AudioSource[] _audioSourcePool;
	/// <summary>
	/// The next source to use; it wraps back to 0 after 3.
	/// </summary>
	int _audioSourcePoolIndex;
	int _hitCount;
	float _timeHitGround;

	bool _wasOnGround;
	
	void Awake()
	{
	}

	// Use this for initialization
	void Start()
	{
	}

	void InitAudioClipPlayerPool()
	{
	}	

	void FixedUpdate()
	{	
	}

	void PlayAudioClip(AudioClip audioClip, float volume, float pitch)
	{
	}

	public void PlaySFX(RunnerSFX sfx)
	{
	}
}

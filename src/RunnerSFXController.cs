/*
 * Plays runner sounds through four AudioSources that Start adds to the object and that are used in
 * turn. Up to four sounds can overlap, and a fifth restarts the source of the oldest. FixedUpdate
 * times footsteps every 0.2 seconds while the state machine is in the run state and the runner is
 * on the ground. Each PlaySFX reads the sound volume from PersistenceManager, then picks the clip
 * and pitch.
 */
using UnityEngine;

public class RunnerSFXController : MonoBehaviour
{
	const int _audioSourcePoolSize = 4;
	const float _footstepInterval = 0.2f;

	public AudioClip _SFXHit;	
	public AudioClip _SFXJump;
	public AudioClip _SFXFootstep1;
	public AudioClip _SFXFootstep2;
	public AudioClip _SFXHurt;

	StateMachine _sm;
	RunnerController _runnerController;

	AudioSource[] _audioSourcePool;
	int _audioSourcePoolIndex;
	int _hitCount;
	float _timeHitGround;

	bool _wasOnGround;
	
	void Awake()
	{
		_sm = GetComponent<StateMachine>();
		_runnerController = GetComponent<RunnerController>();
	}

	// Use this for initialization
	void Start()
	{
		InitAudioClipPlayerPool();
	}

	void InitAudioClipPlayerPool()
	{
		_audioSourcePool = new AudioSource[_audioSourcePoolSize];
		for(int i = 0; i < _audioSourcePoolSize; i++)
			_audioSourcePool[i] = gameObject.AddComponent<AudioSource>();
		_audioSourcePoolIndex = 0;
	}	

	/// <summary>
	/// Footsteps while running on the ground, the first one a step after setting off.
	/// </summary>
	void FixedUpdate()
	{	
		bool isOnGround = _runnerController.IsOnGround() && _sm.GetCurrentState() is RunnerStateRun;
		
		// Entering the run on the ground restarts the interval, so the first step waits a full 0.2
		// s.
		if(isOnGround && !_wasOnGround)
			_timeHitGround = Time.time;
		
		if(isOnGround && Time.time - _timeHitGround >= _footstepInterval)
		{
			PlaySFX(RunnerSFX.footstep);
			_timeHitGround = Time.time;
		}
		
		_wasOnGround = isOnGround;
	}

	void PlayAudioClip(AudioClip audioClip, float volume, float pitch)
	{
		AudioSource audioSource = _audioSourcePool[_audioSourcePoolIndex];
		_audioSourcePoolIndex = (_audioSourcePoolIndex + 1) % _audioSourcePoolSize;
		
		audioSource.clip = audioClip;
		audioSource.volume = volume;
		audioSource.pitch = pitch;
		audioSource.Play();
	}

	/// <summary>
	/// Sounds play at the sound volume setting.
	/// </summary>
	public void PlaySFX(RunnerSFX sfx)
	{
		float volume = ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetSoundsVolume() * 0.1F;
		
		switch(sfx)
		{
		case RunnerSFX.hit:
			PlayAudioClip(_SFXHit, volume, 1);
			break;
		case RunnerSFX.jump:
			PlayAudioClip(_SFXJump, volume, 1);
			break;
		case RunnerSFX.attack:
			// Attack reuses the jump clip at 1.5 times the pitch.
			PlayAudioClip(_SFXJump, volume, 1.5f);
			break;
		case RunnerSFX.footstep:
		case RunnerSFX.land:
			// the two footsteps take turns
			_hitCount++;
			// Landing counts as a step too. Even counts play the first clip and odd counts play
			// the second.
			PlayAudioClip(_hitCount % 2 == 0 ? _SFXFootstep1 : _SFXFootstep2, volume, 1);
			break;
		case RunnerSFX.hurt:
			PlayAudioClip(_SFXHurt, volume, 1);
			break;
		}
	}
}

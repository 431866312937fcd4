/*
 * Plays the opening scene as a coroutine started from Start. The logo shows for 1.5 seconds, then
 * come the cloud, the hero's turn and kick, a blast that hides the two foes, and the hero turning
 * back to walk. Only after the last step does _isReady let OnGUI show the start picture and Update
 * accept a press. The press clears the flag and starts the drama and the time of day. The scene
 * objects are found by name in Start, so objects with those names must exist in the scene.
 */
using UnityEngine;
using System.Collections;

public class IntroScript : MonoBehaviour
{
	public AudioClip _cloudSound;
	public AudioClip _hitSound;
	public AudioClip _boomSound;

	GameObject _logo;

	GameObject _runner;
	GameObject _red;
	GameObject _blue;
	GameObject _princess;

	GameObject _camera;
	
	RunnerAnimationController _runnerAnimationController;
	RunnerFXController _runnerFXController;

	bool _isReady;
	
	public Texture _touchToStart;

	void Start()
	{
		_logo = GameObject.Find("Logo");
		_runner = GameObject.Find("Runner");
		_red = GameObject.Find("Red");
		_blue = GameObject.Find("Blue");
		_princess = GameObject.Find("Princess");
		_camera = GameObject.Find("Runner_Camera");
		
		_runnerAnimationController = _runner.GetComponent<RunnerAnimationController>();
		_runnerFXController = _runner.GetComponent<RunnerFXController>();
		
		_isReady = false;
		StartCoroutine(PlayStory());
	}
	
	/// <summary>
	/// The logo, then red and blue carry the princess off in a cloud; the hero turns, kicks them
	/// away and turns back to run after her.
	/// </summary>
	IEnumerator PlayStory()
	{
		_logo.renderer.enabled = true;
		yield return new WaitForSeconds(1.5f);
		_logo.renderer.enabled = false;
		
		_runnerFXController.PlayFX(RunnerFX.cloud);
		PlaySound(_cloudSound);
		_princess.renderer.enabled = false;
		yield return new WaitForSeconds(1);
		
		// The Runner_Sprite child is mirrored to face the other way for the kick.
		Flip(_runner.transform.Find("Runner_Sprite").gameObject, -1);
		_runnerAnimationController.PlayAnimation(RunnerAnimation.storyKick);
		PlaySound(_hitSound);
		yield return new WaitForSeconds(0.5f);
		
		_runnerFXController.StopFX(RunnerFX.cloud);
		PlaySound(_boomSound);
		_red.renderer.enabled = false;
		_blue.renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);
		
		Flip(_runner.transform.Find("Runner_Sprite").gameObject, 1);
		_runnerAnimationController.PlayAnimation(RunnerAnimation.storyRun);
		_isReady = true;
	}
	
	void PlaySound(AudioClip clip)
	{
		// The stored sound volume is scaled by 0.1, and each clip plays at the camera's position.
		AudioSource.PlayClipAtPoint(clip, _camera.transform.position, ((PersistenceManager)FindObjectOfType(typeof(PersistenceManager))).GetSoundsVolume() * 0.1F);
	}

	/// <summary>
	/// Once the story is told, a touch starts the run and the day.
	/// </summary>
	void Update()
	{
		if(_isReady && Input.GetMouseButtonDown(0))
		{
			// Cleared first, so one press starts the drama and the day only once.
			_isReady = false;
			((DramaManager)FindObjectOfType(typeof(DramaManager))).Play();
			((TimeOfDayManager)FindObjectOfType(typeof(TimeOfDayManager))).Play();
		}
	}

	void Flip(GameObject go, float x)
	{
		Vector3 scale = go.transform.localScale;
		// The sign of x sets the facing and the absolute value keeps the size: -1 mirrors and 1
		// faces the normal way, whatever the scale was before.
		go.transform.localScale = new Vector3(Mathf.Abs(scale.x) * x, scale.y, scale.z);
	}

	void OnGUI()
	{
		if(_isReady)
			GUI.DrawTexture(new Rect(330, 520, 300, 60), _touchToStart);
	}
}

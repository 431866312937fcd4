using UnityEngine;

/// <summary>
/// Plays the scripted intro and waits for a touch once _isReady is set.
/// </summary>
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
	}

	void Update()
	{
	}

	/// <summary>
	/// Mirrors an object by flipping the sign of its x scale.
	/// </summary>
	void Flip(GameObject go, float x)
	{
	}

	void OnGUI()
	{
	}
}

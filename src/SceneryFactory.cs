using UnityEngine;

/// <summary>
/// Pooled factory for scenery elements, holding a camera reference for placement.
/// </summary>
public class SceneryFactory : RunnerObjectFactory
{
	static SceneryFactory _instance;
	
	GameObject _camera;

	// Use this for initialization
	public SceneryFactory ()
	{
	}

	private void Awake()
	{
		_instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		_camera = GameObject.Find("Runner_Camera");
		base.Start();
	}
}

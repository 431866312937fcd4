using UnityEngine;

/// <summary>
/// Base behaviour for pooled objects; it reports spawn and freeze so the factory can reuse
/// instances.
/// </summary>
public class RunnerObjectController : MonoBehaviour 
{
	protected RunnerObjectInstance _runnerObjectInstance;
	
	GameObject _camera;
	RunnerCameraController _runnerCameraController;
	
	void NotifyFreeze()
	{
	}
	
	void NotifySpawn()
	{
	}

	protected virtual void Reset()
	{
	}

	public void Freeze () 
	{
	}

	public void Spawn(Vector3 position)
	{
	}

	/// <summary>
	/// Links this controller to its pool entry; spawn and freeze notices rely on it being set.
	/// </summary>
	public void SetInstance(RunnerObjectInstance runnerObjectInstance)
	{
	}
}

/*
 * Base component for pooled objects. Spawn resets through the overridable Reset, then places and
 * activates the instance, and Freeze deactivates it. Each of them then notifies the factory on the
 * parent transform, which passes the notice to its manager. SetInstance must be called before
 * either, as the factory does when it builds its pools.
 */
using UnityEngine;

public class RunnerObjectController : MonoBehaviour 
{
	protected RunnerObjectInstance _runnerObjectInstance;
	
	GameObject _camera;
	RunnerCameraController _runnerCameraController;
	
	/// <summary>
	/// Pooled objects live under their factory, which passes the notices on to its manager.
	/// </summary>
	void NotifyFreeze()
	{
		transform.parent.GetComponent<RunnerObjectFactory>().NotifyFreeze(_runnerObjectInstance);
	}
	
	void NotifySpawn()
	{
		transform.parent.GetComponent<RunnerObjectFactory>().NotifySpawn(_runnerObjectInstance);
	}

	protected virtual void Reset()
	{
	}

	public void Freeze () 
	{
		_runnerObjectInstance.Freeze();
		NotifyFreeze();
	}

	public void Spawn(Vector3 position)
	{
		Reset();
		_runnerObjectInstance.Spawn(position);
		NotifySpawn();
	}

	public Bounds GetBounds()
	{
		return collider ? collider.bounds : renderer.bounds;
	}

	public void SetInstance(RunnerObjectInstance runnerObjectInstance)
	{
		_runnerObjectInstance = runnerObjectInstance;
	}
}

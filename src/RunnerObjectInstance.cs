using UnityEngine;

/// <summary>
/// Shared data for one prefab kind; width and height are used to place instances side by side.
/// </summary>
public class RunnerObjectTemplate 
{
	public Transform _prefab;
	public float _width;
	public float _height;
	
	public RunnerObjectTemplate(Transform prefab, float width, float height)
	{
	}
}

/// <summary>
/// One pooled copy of a template, with its scene transform and its controller.
/// </summary>
public class RunnerObjectInstance
{
	public RunnerObjectTemplate _template;
	public Transform _transform;
	public RunnerObjectController _runnerObjectController;

	public RunnerObjectInstance(RunnerObjectTemplate runnerObjectTemplate)
	{
	}
	
	public void SetController(RunnerObjectController runnerObjectController)
	{
	}

	/// <summary>
	/// Spawn activates the pooled copy at a position; Freeze parks it for reuse.
	/// </summary>
	public void Spawn(Vector3 position)
	{
	}
	
	public void Freeze()
	{
	}

	public void SetPosition(Vector3 position)
	{
	}
}

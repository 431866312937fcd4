/*
 * Pairs a prefab with a width and height, which the factory fills in from the prefab's first copy.
 * Each instance wraps one copy made in its constructor. Spawn places the copy and activates it,
 * and Freeze deactivates it. The controller reference is set afterward by the factory, so it stays
 * null until then.
 */
using UnityEngine;

public class RunnerObjectTemplate 
{
	public Transform _prefab;
	public float _width;
	public float _height;
	
	public RunnerObjectTemplate(Transform prefab, float width, float height)
	{
		_prefab = prefab;
		_width = width;
		_height = height;
	}
}

public class RunnerObjectInstance
{
	public RunnerObjectTemplate _template;
	public Transform _transform;
	public RunnerObjectController _runnerObjectController;

	public RunnerObjectInstance(RunnerObjectTemplate runnerObjectTemplate)
	{
		_template = runnerObjectTemplate;
		_transform = (Transform)Object.Instantiate(runnerObjectTemplate._prefab);
	}
	
	public void SetController(RunnerObjectController runnerObjectController)
	{
		_runnerObjectController = runnerObjectController;
	}

	public void Spawn(Vector3 position)
	{
		SetPosition(position);
		_transform.gameObject.active = true;
	}
	
	public void Freeze()
	{
		_transform.gameObject.active = false;
	}

	public void SetPosition(Vector3 position)
	{
		_transform.position = position;
	}
}

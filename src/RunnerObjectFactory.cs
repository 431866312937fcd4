using UnityEngine;

/// <summary>
/// Creates instances from prefabs and keeps one circular pool for each template.
/// </summary>
public class RunnerObjectFactory : MonoBehaviour 
{
	public Transform[] _prefabs;
	/// <summary>
	/// Templates, prefabs and pools are expected to share the same index.
	/// </summary>
	public RunnerObjectTemplate[] _templates;
	public CircularBuffer[] _pools;
	public int _poolSize = 8;
	/// <summary>
	/// Stays false until Start has built the pools.
	/// </summary>
	bool _ready;

	// Use this for initialization
	public RunnerObjectFactory ()
	{
	}

	public void Start()
	{		
		_templates = new RunnerObjectTemplate[_prefabs.Length];
		_pools = new CircularBuffer[_prefabs.Length];
		
		for(int i = 0; i < _prefabs.Length; i++)
		{
			_templates[i] = new RunnerObjectTemplate(_prefabs[i], 0, 0);
			_pools[i] = new CircularBuffer(_poolSize);
			
			for(int j = 0; j < _poolSize; j++)
			{
				RunnerObjectInstance instance = new RunnerObjectInstance(_templates[i]);
				instance._transform.parent = transform;
				if(j == 0)
				{
					// a prefab is no object in the world and has no bounds: its first copy,
					// still active, is measured
					Bounds bounds = instance._transform.renderer ? instance._transform.renderer.bounds : instance._transform.collider.bounds;
					_templates[i]._width = bounds.size.x;
					_templates[i]._height = bounds.size.y;
				}
				instance.SetController(instance._transform.GetComponent<RunnerObjectController>());
				instance._runnerObjectController.SetInstance(instance);
				instance.Freeze();
				AddInstanceToPool(instance);
			}
		}
		
		_ready = true;
	}

	private void AddInstanceToPool(RunnerObjectInstance instance)
	{
		_pools[System.Array.IndexOf(_templates, instance._template)].Push(instance);
	}

	/// <summary>
	/// Takes the instance of the template that was spawned longest ago, parking it first if it is
	/// still out, and places it; null until the pools exist.
	/// </summary>
	public RunnerObjectInstance Spawn(int template, Vector3 position)
	{
		if(!_ready)
			return null;
		
		RunnerObjectInstance instance = (RunnerObjectInstance)_pools[template].PopFront();
		AddInstanceToPool(instance);
		
		if(instance._transform.gameObject.active)
			instance._runnerObjectController.Freeze();
		
		instance._runnerObjectController.Spawn(position);
		return instance;
	}

	public void NotifySpawn(RunnerObjectInstance instance)
	{
		RunnerObjectManager manager = GetComponent<RunnerObjectManager>();
		if(manager)
			manager.NotifySpawn(instance);
	}
	
	public void NotifyFreeze(RunnerObjectInstance instance)
	{
		RunnerObjectManager manager = GetComponent<RunnerObjectManager>();
		if(manager)
			manager.NotifyFreeze(instance);
	}
}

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
	}

	private void AddInstanceToPool(RunnerObjectInstance instance)
	{
	}

	public void NotifySpawn(RunnerObjectInstance instance)
	{
	}
	
	public void NotifyFreeze(RunnerObjectInstance instance)
	{
	}
}

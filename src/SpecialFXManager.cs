using UnityEngine;

/// <summary>
/// Spawns one-shot effects, indexed by the SpecialFXType enum.
/// </summary>
public class SpecialFXManager : MonoBehaviour
{
	static SpecialFXManager _instance;
	/// <summary>
	/// Prefab order must match the SpecialFXType enum values.
	/// </summary>
	public Transform[] _prefabs;
	private Transform[] _effects;

    void Awake()
    {
    }

	// Use this for initialization
	void Start()
	{
	}
	
	public void SpawnSpecialFX(SpecialFXType specialFX, Vector3 position)
	{
	}
}

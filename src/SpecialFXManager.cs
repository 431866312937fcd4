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
        _instance = this;
    }

	// Use this for initialization
	void Start()
	{
		_effects = new Transform[_prefabs.Length];
		for(int i = 0; i < _prefabs.Length; i++)
		{
			_effects[i] = (Transform)Instantiate(_prefabs[i]);
			_effects[i].parent = transform;
		}
	}
	
	/// <summary>
	/// One effect of each kind: a new spawn moves it and plays it again.
	/// </summary>
	public void SpawnSpecialFX(SpecialFXType specialFX, Vector3 position)
	{
		Transform effect = _effects[(int)specialFX];
		effect.position = position;
		effect.GetComponent<ParticleSystem>().Play();
		
		if(DevConfig._debugGame)
			print("Special effect " + specialFX + " at " + position);
	}
}

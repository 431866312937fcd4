using UnityEngine;

/// <summary>
/// Spawns scenery on separate cooldown timers for clouds, foreground and buildings.
/// </summary>
class SceneryManager : RunnerObjectManager
{
	static SceneryManager _instance;

	float _cloudCooldown;
	float _foregroundCooldown;
	float _foregroundBuildingCooldown;

	/// <summary>
	/// Sun, moon and sky are spawned once, not on a cooldown.
	/// </summary>
	bool _spawnedSunAndMoonAndSky;

	// Use this for initialization
	public SceneryManager ()
	{
	}

	private void Awake()
	{
	}

	void FixedUpdate () 
	{
	}
}

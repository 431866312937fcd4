/*
 * Drives the scenery from FixedUpdate. On its first step it spawns the starry sky, sun and moon at
 * the camera. It then counts down three cooldowns and spawns clouds, trees and houses 6 units
 * ahead of the camera. Each spawn resets its cooldown to a random span, and since the cooldowns
 * start at 0, one of each kind is requested on the first step.
 */
using UnityEngine;

class SceneryManager : RunnerObjectManager
{
	static SceneryManager _instance;

	float _cloudCooldown;
	float _foregroundCooldown;
	float _foregroundBuildingCooldown;

	bool _spawnedSunAndMoonAndSky;

	// Use this for initialization
	public SceneryManager ()
	{
	}

	private void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Clouds, trees and houses come in ahead of the camera, each kind on its own cooldown.
	/// </summary>
	void FixedUpdate () 
	{
		SceneryFactory sceneryFactory = (SceneryFactory)GetComponent(typeof(SceneryFactory));
		Vector3 camera = GameObject.Find("Runner_Camera").transform.position;
		float ahead = camera.x + 6;
		
		if(!_spawnedSunAndMoonAndSky)
		{
			// Depth follows z: the sky sits at 20, the sun and moon at 19, clouds at 10, houses at
			// 5 and trees at -0.5.
			sceneryFactory.Spawn((int)SceneryElement.starrySky, new Vector3(camera.x, camera.y, 20));
			sceneryFactory.Spawn((int)SceneryElement.sun, new Vector3(camera.x, camera.y, 19));
			sceneryFactory.Spawn((int)SceneryElement.moon, new Vector3(camera.x, camera.y, 19));
			_spawnedSunAndMoonAndSky = true;
		}
		
		_cloudCooldown -= Time.deltaTime;
		if(_cloudCooldown <= 0)
		{
			sceneryFactory.Spawn((int)SceneryElement.cloud, new Vector3(ahead, Random.Range(0.5f, 1.5f), 10));
			_cloudCooldown = Random.Range(2f, 5f);
		}
		
		_foregroundCooldown -= Time.deltaTime;
		if(_foregroundCooldown <= 0)
		{
			sceneryFactory.Spawn((int)SceneryElement.foregroundTrees, new Vector3(ahead, -0.5f, -0.5f));
			_foregroundCooldown = Random.Range(1f, 3f);
		}
		
		_foregroundBuildingCooldown -= Time.deltaTime;
		if(_foregroundBuildingCooldown <= 0)
		{
			// Small and big houses have even odds.
			sceneryFactory.Spawn(Random.value < 0.5f ? (int)SceneryElement.foregroundHouseSmall : (int)SceneryElement.foregroundHouseBig, new Vector3(ahead, -0.5f, 5));
			_foregroundBuildingCooldown = Random.Range(3f, 6f);
		}
	}
}

using UnityEngine;

/// <summary>
/// Holds one particle emitter for each RunnerFX value.
/// </summary>
public class RunnerFXController : MonoBehaviour 
{
	RunnerController _runnerController;
	
	ParticleEmitter _cloudFX;
	ParticleEmitter _dustLandFX;
	ParticleEmitter _hitEnemyFX;
	ParticleEmitter _hitRunnerFX;
	ParticleEmitter _swordAttackFX;
	ParticleEmitter _assOnFireFX;
	ParticleEmitter _comebackFX;
	
	void Awake()
	{
	}
	
	/// <summary>
	/// Each RunnerFX value needs a matching emitter field, or the request has nothing to drive.
	/// </summary>
	public void PlayFX(RunnerFX fx)
	{
	}
	
	public void StopFX(RunnerFX fx)
	{
	}
}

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
		_runnerController = GetComponent<RunnerController>();
		
		_cloudFX = transform.Find("FX_Cloud").GetComponent<ParticleEmitter>();
		_dustLandFX = transform.Find("FX_DustLand").GetComponent<ParticleEmitter>();
		_hitEnemyFX = transform.Find("FX_HitEnemy").GetComponent<ParticleEmitter>();
		_hitRunnerFX = transform.Find("FX_HitRunner").GetComponent<ParticleEmitter>();
		_swordAttackFX = transform.Find("FX_SwordAttack").GetComponent<ParticleEmitter>();
		_assOnFireFX = transform.Find("FX_AssOnFire").GetComponent<ParticleEmitter>();
		_comebackFX = transform.Find("FX_Comeback").GetComponent<ParticleEmitter>();
	}
	
	ParticleEmitter GetEmitter(RunnerFX fx)
	{
		switch(fx)
		{
		case RunnerFX.cloud: return _cloudFX;
		case RunnerFX.dustLand: return _dustLandFX;
		case RunnerFX.hitEnemy: return _hitEnemyFX;
		case RunnerFX.hitRunner: return _hitRunnerFX;
		case RunnerFX.swordAttack: return _swordAttackFX;
		case RunnerFX.assOnFire: return _assOnFireFX;
		default: return _comebackFX;
		}
	}
	
	/// <summary>
	/// Each RunnerFX value needs a matching emitter field, or the request has nothing to drive.
	/// The blast's fire, and the story's cloud before the run, stream until StopFX; nothing stops
	/// the others, so they play once, as a burst.
	/// </summary>
	public void PlayFX(RunnerFX fx)
	{
		if(fx == RunnerFX.assOnFire || _runnerController.runSpeed == 0)
			GetEmitter(fx).emit = true;
		else
			GetEmitter(fx).Emit();
	}
	
	public void StopFX(RunnerFX fx)
	{
		GetEmitter(fx).emit = false;
	}
}

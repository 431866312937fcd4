using UnityEngine;

/// <summary>
/// Each value indexes one emitter in RunnerFXController.
/// </summary>
public enum RunnerFX
{
	cloud,
	dustLand,
	hitEnemy,
	hitRunner,
	swordAttack,
	assOnFire,
	comeback,
}

public enum RunnerSFX
{
	hit,
	jump,
	footstep,
	land,
	attack,
	hurt,
}

public enum SceneryElement
{
	cloud,
	sun,
	moon,
	starrySky,
	foregroundTrees,
	foregroundHouseSmall,
	foregroundHouseBig,
}

public enum RunnerAnimation
{
	run,
	jump,
	fall,
	land,
	hurt,
	rebound,
	attack,
	storyKick,
	storyRun,
}

/// <summary>
/// None is not a language; it stands for no stored choice.
/// </summary>
public enum Language
{
	English,
	French,
	None,
}

public enum SpecialFXType
{
	barrelExplosion,
	crateExplosion,
	fireworkExplosion,
}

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
/// count is not a language; it holds the number of languages.
/// </summary>
public enum Language
{
	english,
	french,
	count,
}

public enum SpecialFX
{
	barrelExplosion,
	crateExplosion,
	fireworkExplosion,
}

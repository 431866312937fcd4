/*
 * Checks the hero's run, jump, attack, death and pause behaviour, and its sprite animation, by
 * driving frames with Play.For and reading state names, transforms and private fields. Play.State
 * gives the name of the current runner state, and Play.Field reads a private field by name. Touch
 * strings passed to Play.For time the finger, so each assert depends on which frame a touch falls
 * in. Most tests start with Play.StartRun and wait for the hero to land before they act.
 */
using UnityEngine;
using Xunit;

public class HeroTests
{
	static RunnerController Hero { get { return Play.Runner.GetComponent<RunnerController>(); } }

	/// <summary>Starts a run, lets the hero land and run, then jumps; the height 0.45 s into the jump.</summary>
	static float JumpHeight(string touch)
	{
		// Each call starts a fresh run, so the tapped and held jumps begin from the same place and
		// time.
		Play.StartRun();
		Play.For(1.2f);
		Play.For(0.45f, touch);
		return Play.Runner.transform.position.y;
	}

	[Fact]
	public void HeroFallsInLandsRunsJumpsHigherWhenHeldKillsWithAnAttackAndDiesFallingOut()
	{
		Play.StartRun();
		Play.For(1);
		Assert.Equal("RunnerStateRun", Play.State());
		Assert.Equal(0.2f, Play.Runner.transform.position.y, 2);
		ParticleEmitter dust = Play.Runner.transform.Find("FX_DustLand").GetComponent<ParticleEmitter>();
		Assert.True(dust.emitted == 1 && !dust.emit);
		Assert.Contains(Object.FindObjectsOfType(typeof(AudioSource)), a => ((AudioSource)a).gameObject == Play.Runner && ((AudioSource)a).clip != null && ((AudioSource)a).clip.name == "Footstep2");
		float x = Play.Runner.transform.position.x;
		Play.For(0.5f);
		// Physics moves each body by velocity times deltaTime, so 0.5 s at run speed 8 moves the
		// hero 4 units.
		Assert.Equal(4, Play.Runner.transform.position.x - x, 1);

		float tapped = JumpHeight("0");
		float held = JumpHeight("0+0.3");
		// Holding the touch has to raise the hero at least 0.3 units more than a plain tap at the
		// same moment of the jump.
		Assert.True(held > tapped + 0.3f, tapped + " " + held);

		Play.StartRun();
		Play.For(1.2f);
		Vector3 hero = Play.Runner.transform.position;
		// An enemy 4 units ahead and 0.5 up, which a jump followed by an attack 0.15 s later
		// reaches.
		Play.Find<EnemiesManager>().AddEnemy(hero + new Vector3(4, 0.5f, 0), new float[] { 1 }, 1);
		Play.For(0.39f, "0", "0.15");
		Assert.Equal("RunnerStateAttack", Play.State());
		Play.For(0.15f);
		Assert.Equal("RunnerStateRebound", Play.State());
		Assert.Equal(RunnerController.RunnerState.rebound, Hero._targetState);
		Assert.Equal(1, (int)Play.Field(Play.Find<DramaManager>(), "_enemiesKilled"));
		// the pool brings the dead enemy back, and it can be attacked again
		GameObject killed = (GameObject)Play.Field(Play.Find<RunnerStateAttack>(), "_target");
		// The killed enemy is spawned again 2 units ahead. A touch in the next frames has to pick
		// the same object as its target, so a recycled enemy must become attackable again.
		killed.GetComponent<EnemyController>().Spawn(Play.Runner.transform.position + new Vector3(2, 0, 0));
		Play.For(0.02f, "0");
		Assert.Same(killed, Play.Field(Play.Find<RunnerStateAttack>(), "_target"));

		// a touch asks for an attack in the step where the hero falls out: it dies all the same
		Play.Runner.transform.position = new Vector3(hero.x + 6, -4.5f, 0);
		// The hero is put far below the ground with a touch in the same step; the death has to win
		// over the attack.
		Play.For(0.1f, "0");
		Assert.Equal("RunnerStateDead", Play.State());
	}

	[Fact]
	public void ATouchJumpsOnTheGroundAttacksInTheAirAndDoesNothingBeforeTheRun()
	{
		Play.Boot();
		Engine.LoadScene("RunnerRunning");
		// The first touch falls during the story and the second starts the run, so the hero is
		// falling in and has not jumped.
		Play.For(3.7f, "0.5");
		Play.For(0.3f, "0.1");
		Assert.Equal("RunnerStateFall", Play.State());
		Play.For(0.6f);
		Assert.Equal("RunnerStateRun", Play.State());

		Play.For(0.1f, "0");
		Assert.Equal("RunnerStateJump", Play.State());
		Assert.Equal(1, Hero.currentJump);
		// a touch on the way up is kept for the fall
		Play.For(0.1f, "0");
		Assert.Equal("RunnerStateJump", Play.State());
		Play.For(0.3f);
		Assert.Equal("RunnerStateAttack", Play.State());
		// The kept touch turns into an attack at the top of the jump, which counts as the second
		// jump.
		Assert.Equal(2, Hero.currentJump);
		Assert.True(Hero.dualJump);
		Play.For(0.1f, "0");
		// A touch during an attack changes nothing.
		Assert.Equal("RunnerStateAttack", Play.State());
		Play.For(0.4f);
		Assert.Equal("RunnerStateRebound", Play.State());
		Play.For(0.1f, "0");
		// A touch while rebounding starts a new attack.
		Assert.Equal("RunnerStateAttack", Play.State());
	}

	[Fact]
	public void LandingCountsJumpsAgainAndACrashIntoAHigherBlockKillsOnceWithNoFootstepAfter()
	{
		Play.StartRun();
		Play.For(0.2f);
		// Jump counters and the target state are forced to their airborne values so that landing
		// has to reset all three.
		Hero.currentJump = 2;
		Hero.dualJump = true;
		Hero._targetState = RunnerController.RunnerState.rebound;
		Play.For(0.6f);
		Assert.Equal("RunnerStateRun", Play.State());
		Assert.Equal(0, Hero.currentJump);
		Assert.False(Hero.dualJump);
		Assert.Equal(RunnerController.RunnerState.forward, Hero._targetState);

		// A block 0.3 units higher, straight ahead, is one the hero crashes into rather than runs
		// onto.
		Play.Find<BlocksFactory>().Spawn(0, Play.Runner.transform.position + new Vector3(2, 0.3f, 0));
		Play.For(0.5f);
		Assert.Equal("RunnerStateDead", Play.State());
		float seenDead = (float)Play.Field(Play.Find<HUDManager>(), "_timeSeenDead");
		Assert.True(seenDead > 0);
		int steps = (int)Play.Field(Play.Runner.GetComponent<RunnerSFXController>(), "_hitCount");
		// A second hit on a dead hero must not restart the HUD's death timer or add footsteps.
		Hero.OnRunnerHit();
		Play.For(0.5f);
		Assert.Equal("RunnerStateDead", Play.State());
		Assert.Equal(seenDead, (float)Play.Field(Play.Find<HUDManager>(), "_timeSeenDead"));
		Assert.Equal(steps, (int)Play.Field(Play.Runner.GetComponent<RunnerSFXController>(), "_hitCount"));
	}

	[Fact]
	public void PauseHoldsTheStatesAndGravityUntilResumeAndALandingVelocityReachesItsPoint()
	{
		Play.StartRun();
		Play.For(1);
		Hero.Pause();
		Play.Runner.rigidbody.velocity = Vector3.zero;
		// While paused, a touch does not jump and gravity stays off.
		Play.For(0.5f, "0");
		Assert.Equal("RunnerStateRun", Play.State());
		Assert.False(Play.Runner.rigidbody.useGravity);
		Hero.Resume();
		Assert.True(Play.Runner.rigidbody.useGravity);

		Vector3 target = Play.Runner.transform.position + new Vector3(2, 1, 0);
		Play.Runner.transform.position += new Vector3(0, 0.5f, 0);
		target += new Vector3(0, 0.5f, 0);
		Hero.Pause();
		// Pause turns gravity off, as checked above, so it is switched back on here so that the
		// hero moves under gravity.
		Play.Runner.rigidbody.useGravity = true;
		Hero.SetVelocityForLandingAt(target, 0.5f);
		// After the given 0.5 s, the hero has to be within 0.05 units of the target.
		Play.For(0.5f);
		Assert.True(Vector3.Distance(target, Play.Runner.transform.position) < 0.05f);
	}

	[Fact]
	public void SpriteShowsEachFrameOverTheClipHoldsTheLastOnceLoopsAndMirrors()
	{
		Play.Boot();
		Engine.LoadScene("RunnerRunning");
		Play.For(0.1f);
		AnimatedSprite sprite = Play.Runner.transform.Find("Runner_Sprite").GetComponent<AnimatedSprite>();
		Material material = sprite.renderer.material;
		// A 0.4 s clip of two frames shows each frame for 0.2 s.
		sprite.PlayAnimation(0.4f, new int[] { 9, 10 }, AnimatedSpriteMode.once);
		Assert.Equal(new Vector2(0.125f, 0.75f), material.mainTextureOffset);
		Play.For(0.3f);
		// At 0.3 s the second frame is shown; in once mode it is still shown at 0.6 s.
		Assert.Equal(new Vector2(0.25f, 0.75f), material.mainTextureOffset);
		Play.For(0.3f);
		Assert.Equal(new Vector2(0.25f, 0.75f), material.mainTextureOffset);

		sprite.PlayAnimation(0.4f, new int[] { 9, 10 }, AnimatedSpriteMode.loop);
		Play.For(0.5f);
		// In loop mode, 0.5 s is 0.1 s into the second pass, which is back on the first frame.
		Assert.Equal(new Vector2(0.125f, 0.75f), material.mainTextureOffset);
		sprite.SetFlipX(true);
		// Mirroring adds one frame width to the offset and negates the scale, so the texture is
		// read from 0.25 back to 0.125: the same frame, flipped.
		Assert.Equal(new Vector2(0.25f, 0.75f), material.mainTextureOffset);
		Assert.Equal(-0.125f, material.mainTextureScale.x);
	}
}

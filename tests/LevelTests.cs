/*
 * Checks how the level is built and recycled, how props and enemies react, and the helper
 * structures behind them: a ring buffer, a priority queue, offset spacing and the time of day. The
 * level tests start a run, or load the running scene, let frames pass, then list live objects by
 * type and compare their bounds. The last few tests call the helpers directly and need no scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Gathers the bounds of every live object of type T, sorted by their left edge so that
	/// neighbours in the list are neighbours on the level.
	/// </summary>
	static List<Bounds> Active<T>() where T : RunnerObjectController
	{
		List<Bounds> found = new List<Bounds>();
		foreach (T c in Object.FindObjectsOfType(typeof(T))) found.Add(c.GetBounds());
		found.Sort((a, b) => a.min.x.CompareTo(b.min.x));
		return found;
	}

	/// <summary>The hero flies over the level at run speed, out of reach of its blocks.</summary>
	static void FlyOver(float seconds)
	{
		Play.StartRun();
		Play.For(1);
		// Pausing turns gravity off, so with a vertical speed of 0 the hero flies level at height
		// 3 and speed 8, above the blocks.
		Play.Runner.GetComponent<RunnerController>().Pause();
		Play.Runner.transform.position = new Vector3(Play.Runner.transform.position.x, 3, 0);
		Play.Runner.rigidbody.velocity = new Vector3(8, 0, 0);
		Play.For(seconds);
	}

	[Fact]
	public void BlocksEnemiesAndPropsComeAheadAndAreRecycledBehindWithoutAPoolRunningDry()
	{
		FlyOver(40);
		float hero = Play.Runner.transform.position.x;
		List<Bounds> blocks = Active<BlockController>();
		// 40 s at 8 units per second is 320 units flown.
		Assert.True(hero > 300);
		Assert.True(blocks[blocks.Count - 1].max.x >= GameObject.Find("Runner_Camera").transform.position.x + 8);
		// Blocks more than 41 units behind the hero have been taken away, so the pool is being
		// recycled.
		Assert.True(blocks[0].max.x >= hero - 41);
		for (int i = 1; i < blocks.Count; i++)
			Assert.InRange(blocks[i].min.x - blocks[i - 1].max.x, -0.01f, 1.51f);
		Assert.Contains(Active<EnemyController>(), b => b.center.x > hero);
		Assert.All(Active<EnemyController>(), b => Assert.True(b.max.x >= hero - 41));
		Assert.NotEmpty(Active<CrateController>());
	}

	[Fact]
	public void CratesBurstFireworksBlastEnemiesAndContactsBreakTheCombo()
	{
		Play.StartRun();
		Play.For(1);
		DramaManager drama = Play.Find<DramaManager>();
		drama.RegisterEnemyKill();
		Vector3 hero = Play.Runner.transform.position;
		// A crate 2 units ahead, set 0.05 below the hero's height.
		RunnerObjectInstance crate = Play.Find<PropsFactory>().Spawn(0, hero + new Vector3(2, -0.05f, 0));
		Play.For(0.4f);
		Assert.False(crate._transform.renderer.enabled);
		// Breaking the crate sets the combo of one kill back to 0.
		Assert.Equal(0, (int)Play.Field(drama, "_currentCombo"));
		Transform burst = GameObject.Find("CrateExplosion(Clone)").transform;
		Assert.True(burst.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(crate._transform.position.x, burst.position.x, 2);

		hero = Play.Runner.transform.position;
		Play.Find<EnemiesManager>().AddEnemy(hero + new Vector3(20, 0.3f, 0), new float[] { 1, 2 }, 10);
		Play.Find<PropsManager>().AddProp(hero + new Vector3(12, 0.1f, 0), 2);
		Play.For(0.5f);
		// One kill was counted by hand, so the blast added two.
		Assert.Equal(3, (int)Play.Field(drama, "_enemiesKilled"));
		Assert.Equal(0.3f, (float)Play.Field(Object.FindObjectOfType(typeof(RunnerCameraController)), "_shake"));
		Assert.True(GameObject.Find("FireworkExplosion(Clone)").GetComponent<ParticleSystem>().isPlaying);
		// the pool brings the blasted rocket back with its energy on again
		FireworksController rocket = Play.Find<FireworksController>();
		// The rocket is frozen and spawned again; its energy collider and particles have to be on
		// again.
		rocket.Freeze();
		rocket.Spawn(Play.Runner.transform.position + new Vector3(12, 0.1f, 0));
		Transform energy = rocket.transform.Find("Fireworks_Pivot/Fireworks_Energy");
		Assert.True(energy.collider.enabled && energy.GetComponent<ParticleSystem>().isPlaying);

		// the hero runs into an enemy: ouch
		drama.RegisterEnemyKill();
		Play.Find<EnemiesManager>().AddEnemy(Play.Runner.transform.position + new Vector3(1, 0, 0), new float[] { 1 }, 1);
		Play.For(0.3f);
		// Running into the enemy set the combo back to 0.
		Assert.Equal(0, (int)Play.Field(drama, "_currentCombo"));

		// an enemy's missed attack breaks the combo once, not again at each later touch
		Play.For(0.1f, "0");
		drama.RegisterEnemyKill();
		Play.For(0.1f, "0");
		// The kill counted between the two touches survives the second touch, so the missed attack
		// broke the combo only once.
		Assert.Equal(1, (int)Play.Field(drama, "_currentCombo"));
	}

	[Fact]
	public void ABlastReachesWhatIsWithinItsRadiusAndNothingBeyond()
	{
		Play.StartRun();
		Play.For(1);
		Vector3 hero = Play.Runner.transform.position;
		// Two enemies, at 3 and 6 units ahead; only the nearer one is within the barrel's blast.
		Play.Find<EnemiesManager>().AddEnemy(hero + new Vector3(3, 0.2f, 0), new float[] { 1 }, 1);
		Play.Find<EnemiesManager>().AddEnemy(hero + new Vector3(6, 0.2f, 0), new float[] { 1 }, 1);
		RunnerObjectInstance barrel = Play.Find<PropsFactory>().Spawn(1, hero + new Vector3(2.5f, -0.05f, 0));
		Play.For(0.3f);
		Assert.Equal("RunnerStateExplode", Play.State());
		Assert.Equal(1, (int)Play.Field(Play.Find<DramaManager>(), "_enemiesKilled"));
		Assert.True(GameObject.Find("BarrelExplosion(Clone)").GetComponent<ParticleSystem>().isPlaying);
		Assert.False(barrel._transform.renderer.enabled);
	}

	[Fact]
	public void PoolsMeasureTheirTemplatesSpawnTheLongestParkedFirstAndTheManagerParksWhatIsFarBehind()
	{
		Play.Boot();
		Engine.LoadScene("RunnerRunning");
		Play.For(0.1f);
		BlocksFactory blocks = Play.Find<BlocksFactory>();
		// Template 1 is measured as 3 units wide and 2 high.
		Assert.Equal(3, blocks._templates[1]._width);
		Assert.Equal(2, blocks._templates[1]._height);
		RunnerObjectInstance first = blocks.Spawn(0, new Vector3(-100, -5, 0));
		Assert.True(first._transform.gameObject.active);
		// Filling the rest of the pool far away never hands back the first instance, which is
		// still in use.
		for (int i = 1; i < blocks._poolSize; i++)
			Assert.NotSame(first, blocks.Spawn(0, new Vector3(500, -5, 0)));
		Play.For(0.5f);
		// The instance left at x -100, far behind the hero, is parked within 0.5 s; it is the
		// longest parked, so the next spawn takes it.
		Assert.False(first._transform.gameObject.active);
		Assert.Same(first, blocks.Spawn(0, new Vector3(600, -5, 0)));
	}

	[Fact]
	public void RingDropsItsOldestWhenFullAndTheQueueKeepsItsOrder()
	{
		CircularBuffer ring = new CircularBuffer(3);
		// With capacity 3, pushing 1 to 4 drops the oldest, 1, and keeps 2, 3, 4 from the front.
		foreach (int i in new int[] { 1, 2, 3, 4 }) ring.Push(i);
		Assert.Equal(3, ring.Count);
		Assert.Equal(2, ring.Get(0));
		// Swapping gives 4, 3, 2; popping the front returns 4 and leaves 3 first.
		ring.Swap(0, 2);
		Assert.Equal(4, ring.PopFront());
		Assert.Equal(3, ring.Get(0));

		PriorityQueue queue = new PriorityQueue(8, DistanceHolder.IsBefore);
		// Pushed in the order 5, 1, 3, 2, the queue gives back the smallest distance first.
		foreach (float d in new float[] { 5, 1, 3, 2 }) queue.Push(new DistanceHolder(null, d));
		Assert.Equal(1, ((DistanceHolder)queue.Peek()).distance);
		List<float> order = new List<float>();
		while (queue.Count > 0) order.Add(((DistanceHolder)queue.Pop()).distance);
		Assert.Equal(new float[] { 1, 2, 3, 5 }, order);
	}

	[Fact]
	public void SparseOffsetsKeepTheirDistanceWithinTheRange()
	{
		float[] offsets = { 0.9f, 0.2f, 0.25f, 0.3f };
		// The unsorted 0.9, 0.2, 0.25, 0.3 come out sorted and 0.3 apart within 0 to 1, ending at
		// 1.
		PCGHelper.SparsifyOffsets(offsets, 0.3f, 0, 1);
		Assert.Equal(new float[] { 0.1f, 0.4f, 0.7f, 1 }, offsets, new FloatNear());
	}

	class FloatNear : IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.001f; }
		/// <summary>
		/// The constant hash leaves every match to Equals, so values within 0.001 count as equal.
		/// </summary>
		public int GetHashCode(float f) { return 0; }
	}

	[Fact]
	public void TheSkyBlendsTheHourlyColoursAndTheHudTellsDayFromNight()
	{
		Play.Boot();
		Engine.LoadScene("RunnerRunning");
		Play.For(0.1f);
		TimeOfDayManager day = Play.Find<TimeOfDayManager>();
		Color[] table = (Color[])Play.Field(day, "_24HourColors");
		Camera camera = GameObject.Find("Runner_Camera").camera;
		// Before Play is called, the sky shows the colour for hour 6.
		Assert.Equal(table[6].ToString(), camera.backgroundColor.ToString());
		day.Play();
		Play.For(2.52f);
		// 2.52 s after Play, the sky is halfway from hour 6 to hour 7, and the starry sky is fully
		// transparent.
		Assert.Equal(Color.Lerp(table[6], table[7], 0.5f).ToString(), camera.backgroundColor.ToString());
		Assert.Equal("DAY", GameObject.Find("HUD").transform.Find("TimeText").GetComponent<TextMesh>().text);
		Assert.Equal(0, GameObject.Find("StarrySky(Clone)").renderer.material.color.a);
		// 75 s later it is night and the stars are more than half visible.
		Play.For(75);
		Assert.Equal("NIGHT", GameObject.Find("HUD").transform.Find("TimeText").GetComponent<TextMesh>().text);
		Assert.True(GameObject.Find("StarrySky(Clone)").renderer.material.color.a > 0.5f);
	}
}

/*
 * Checks how runs end up in the scene's PersistenceManager records in PlayerPrefs, and how the end
 * scene unlocks achievements and posts leaderboard scores. Some tests play whole runs, while
 * others call the records directly with seeded keys. Each test boots afresh with empty
 * PlayerPrefs, so any earlier state is only what the test itself writes. DieAfter is the shared
 * way to end a run: it returns the distance that the record asserts compare against.
 */
using System;
using UnityEngine;
using UnityEngine.Native;
using Xunit;

public class RecordsTests
{
	static PersistenceManager Records { get { return Play.Find<PersistenceManager>(); } }

	/// <summary>
	/// Runs for the given time and takes the hero's x truncated to whole metres. It then kills the
	/// hero and waits 10.7 s, long enough for the death to reach the outro scene, which the assert
	/// checks.
	/// </summary>
	static int DieAfter(float seconds)
	{
		Play.For(seconds);
		int distance = (int)Play.Runner.transform.position.x;
		Play.Runner.GetComponent<RunnerController>().OnRunnerHit();
		Play.For(10.7f);
		Assert.Equal("RunnerOutro", Application.loadedLevelName);
		return distance;
	}

	[Fact]
	public void ARunIsSavedShownAgainstTheRecordsAndTheEndScreenReplaysOrTimesOutToTheTutorial()
	{
		Play.StartRun();
		// The first run after a fresh boot sets the last, all-time and today's records at once, so
		// both end-screen record flags are set.
		int first = DieAfter(1.5f);
		Assert.Equal(first, Records.GetLastDistance());
		Assert.Equal(first, Records.GetAllTimeDistanceRecord());
		Assert.Equal(first, Records.GetTodayDistanceRecord());
		Assert.True((bool)Play.Field(Play.Find<RunnerOutro>(), "_newRecordAchieved"));
		Assert.True((bool)Play.Field(Play.Find<Summary>(), "_allTimeDistanceRecordAchieved"));
		// One more frame lets the outro draw its labels before they are checked.
		Play.For(0.1f);
		Assert.Contains(GUI.drawn, d => d.text == "RUN LENGTH: " + first + "m");

		// A touch 0.8 s into this stretch replays the run, and the 3.8 s touch then passes the
		// story as StartRun does.
		Play.For(1.5f, "0.8");
		Assert.Equal("RunnerRunning", Application.loadedLevelName);
		Play.For(4, "3.8");
		int second = DieAfter(0.5f);
		// At 0.5 s against 1.5 s the second run is shorter, so no record flag is set. The best
		// stays the first run, while the total adds both.
		Assert.True(second < first);
		Assert.False((bool)Play.Field(Play.Find<RunnerOutro>(), "_newRecordAchieved"));
		Assert.False((bool)Play.Field(Play.Find<Summary>(), "_todayDistanceRecordAchieved"));
		Assert.Equal(first, Records.GetAllTimeDistanceRecord());
		Assert.Equal(first + second, Records.GetAllTimeTotalDistance());
		// Left untouched, the end screen goes on to the intro scene.
		Play.For(10.5f);
		Assert.Equal("RunnerIntro", Application.loadedLevelName);
	}

	[Fact]
	public void ARunLeftByATouchWhileTheDeadHeroFallsIsSavedIntoTheRecords()
	{
		Play.StartRun();
		Play.For(1);
		int distance = (int)Play.Runner.transform.position.x;
		Play.Runner.GetComponent<RunnerController>().OnRunnerHit();
		// This touch comes while the dead hero falls, before any outro, yet the run is still
		// saved: best and total both equal its one distance.
		Play.For(1.2f, "0.3");
		Assert.Equal("RunnerIntro", Application.loadedLevelName);
		Assert.Equal(distance, Records.GetAllTimeDistanceRecord());
		Assert.Equal(distance, Records.GetAllTimeTotalDistance());
	}

	[Fact]
	public void SaveRecordKeepsTodaysBestOnTheSameDayAndRestartsItOnANewOne()
	{
		Play.Boot();
		// No day is saved yet, so the first save treats today as new: 50 replaces the seeded 100,
		// the all-time 300 stays, and the current day of the month is written.
		PlayerPrefs.SetInt("_todayHighDistanceKey", 100);
		PlayerPrefs.SetInt("_allTimeHighDistanceKey", 300);
		Records.SaveRecord(50, 2);
		Assert.Equal(50, Records.GetTodayDistanceRecord());
		Assert.Equal(300, Records.GetAllTimeDistanceRecord());
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("_todayDateKey"));

		// On the same day 120 beats 50 and 70 does not. Today's kills best stays 2 from the first
		// save, and the totals add 50+120+70=240 and 2+1+0=3.
		Records.SaveRecord(120, 1);
		Records.SaveRecord(70, 0);
		Assert.Equal(120, Records.GetTodayDistanceRecord());
		Assert.Equal(2, Records.GetTodayKillsRecord());
		Assert.Equal(240, Records.GetAllTimeTotalDistance());
		Assert.Equal(3, Records.GetAllTimeTotalKills());

		// Day % 28 + 1 never equals today: day 5 gives 6, day 28 gives 1, day 31 gives 4. So
		// today's best restarts at 90 while the total reaches 330.
		PlayerPrefs.SetInt("_todayDateKey", DateTime.Now.Day % 28 + 1);
		Records.SaveRecord(90, 0);
		Assert.Equal(90, Records.GetTodayDistanceRecord());
		Assert.Equal(300, Records.GetAllTimeDistanceRecord());
		Assert.Equal(330, Records.GetAllTimeTotalDistance());
	}

	[Fact]
	public void TheSavedDayIsThisMonthsUpToTodayAndLastMonthsAfter()
	{
		Play.Boot();
		// With no day saved, the saved date reads as DateTime.MinValue.
		Assert.Equal(DateTime.MinValue, Records.GetSavedDateTime());
		DateTime today = DateTime.Now.Date;
		// every day of a month, so that both sides of today are met whatever the date
		for (int day = 1; day <= 31; day++)
		{
			PlayerPrefs.SetInt("_todayDateKey", day);
			// Only the day of the month is stored. A day up to today means this month, a later one
			// means last month, clamped to that month's length: day 31 read after a 30-day month
			// gives the 30th.
			DateTime month = day <= today.Day ? today : today.AddMonths(-1);
			Assert.Equal(new DateTime(month.Year, month.Month, Math.Min(day, DateTime.DaysInMonth(month.Year, month.Month))), Records.GetSavedDateTime());
		}
	}

	[Fact]
	public void TheEndScreenUnlocksWhatTheRunEarnedAndSubmitsItsScores()
	{
		Play.Boot();
		// Seeding the last run and loading the outro scene for one frame makes it act on these
		// numbers.
		Records.SaveLastDistance(1200);
		Records.SaveLastKills(25);
		Engine.LoadScene("RunnerOutro");
		Play.For(0.1f);
		// 1200 m and 25 kills earn the 1000 m and 20-kill achievements but not 2000 m or the
		// pacifist one, and each board receives one score.
		Assert.Contains(OpenFeintManager._ach_id_1000M, NativeAchievement.unlocked);
		Assert.Contains(OpenFeintManager._ach_id_20_KILLS, NativeAchievement.unlocked);
		Assert.DoesNotContain(OpenFeintManager._ach_id_2000M, NativeAchievement.unlocked);
		Assert.DoesNotContain(OpenFeintManager._ach_id_THE_PACIFIST, NativeAchievement.unlocked);
		Assert.Equal(new long[] { 1200 }, NativeScore.boards[OpenFeintManager._lb_id_distance]);
		Assert.Equal(new long[] { 25 }, NativeScore.boards[OpenFeintManager._lb_id_kills]);

		// The same outro with zero kills unlocks the pacifist achievement.
		Records.SaveLastKills(0);
		Engine.LoadScene("RunnerOutro");
		Play.For(0.1f);
		Assert.Contains(OpenFeintManager._ach_id_THE_PACIFIST, NativeAchievement.unlocked);
	}

	[Fact]
	public void KillingTheFirstTenEnemiesIsAComebackAndAKillOnTheSecondJumpABackAttack()
	{
		Play.StartRun();
		Play.For(1);
		EnemiesManager enemies = Play.Find<EnemiesManager>();
		enemies.AddEnemy(new Vector3(50, 5, 0), new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1 }, 90);
		foreach (EnemyController enemy in UnityEngine.Object.FindObjectsOfType(typeof(EnemyController)))
			enemy.TriggerExplosion();
		Play.For(0.1f);
		// After this first batch of kills, neither achievement is unlocked yet.
		Assert.DoesNotContain(OpenFeintManager._ach_id_COMEBACK, NativeAchievement.unlocked);
		Assert.DoesNotContain(OpenFeintManager._ach_id_BACK_ATTACK, NativeAchievement.unlocked);

		RunnerController hero = Play.Runner.GetComponent<RunnerController>();
		// Putting the hero in its second jump makes the next kill the one that unlocks both
		// achievements, leaving the combo at 2.
		hero.currentJump = 2;
		hero.dualJump = true;
		enemies.AddEnemy(new Vector3(60, 5, 0), new float[] { 1 }, 1);
		foreach (EnemyController enemy in UnityEngine.Object.FindObjectsOfType(typeof(EnemyController)))
			enemy.TriggerExplosion();
		Play.For(0.02f);
		Assert.Contains(OpenFeintManager._ach_id_COMEBACK, NativeAchievement.unlocked);
		Assert.Contains(OpenFeintManager._ach_id_BACK_ATTACK, NativeAchievement.unlocked);
		Assert.Equal(2, (int)Play.Field(Play.Find<DramaManager>(), "_currentCombo"));
	}
}

using System.Reflection;
using UnityEngine;
using Xunit;

public class FlowTests
{
	/// <summary>
	/// Reads the private static texture of FadeToBlack by reflection and returns the alpha of its
	/// pixel (0, 0), so 0 means clear and 1 means fully black.
	/// </summary>
	static float Fade() { return ((Texture2D)typeof(FadeToBlack).GetField("_texture", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).GetPixel(0, 0).a; }

	[Fact]
	public void SceneChangeFadesOutLoadsFadesInIgnoresRequestsDuringTheLoadAndOpensTheLetterbox()
	{
		Play.Boot();
		FlowManager flow = Play.Find<FlowManager>();
		flow.GoToIntro();
		Play.For(0.1f);
		// The outro is asked for while the fade to the intro is still running; the checks below
		// show that it is ignored.
		flow.GoToOutro();
		// 0.1 s into the fade out, the screen is between a fifth and a half dark.
		Assert.InRange(Fade(), 0.2f, 0.5f);
		Play.For(0.42f);
		Assert.Equal("RunnerIntro", Application.loadedLevelName);
		Assert.True(Fade() > 0.8f);
		// A full second later the level is still the intro, so the outro request made during the
		// load was dropped, and the fade has come back to clear.
		Play.For(1);
		Assert.Equal("RunnerIntro", Application.loadedLevelName);
		Assert.Equal(0, Fade());
		Assert.Equal(0.43f, GameObject.Find("Loading_Black_Top(Clone)").transform.localPosition.y, 3);
		Assert.Equal(-0.43f, GameObject.Find("Loading_Black_Bottom(Clone)").transform.localPosition.y, 3);
	}

	[Fact]
	public void TutorialResetsTheRunMarksTheFirstRunAndATouchAfterTheFadeGoesToTheRun()
	{
		Play.Boot();
		// A stored last distance that the tutorial has to reset to 0.
		PlayerPrefs.SetInt("_lastDistanceKey", 50);
		Play.Find<FlowManager>().GoToIntro();
		Play.For(0.6f);
		Assert.Equal(0, Play.Find<PersistenceManager>().GetLastDistance());
		Assert.True(Play.Find<PersistenceManager>().HasFirstRunBeenCompleted());
		// The touch string passed to Play.For makes a touch during the tutorial; the intro is
		// still loaded afterwards.
		Play.For(1.5f, "0.1");
		Assert.Equal("RunnerIntro", Application.loadedLevelName);
		Play.For(1, "0.1");
		Assert.Equal("RunnerRunning", Application.loadedLevelName);
	}

	[Fact]
	public void StoryPlaysThenATouchStartsTheRunAndTheDay()
	{
		Play.Boot();
		Engine.LoadScene("RunnerRunning");
		// A touch during the story does not start the run; the hero's speed is still 0 after 2 s.
		Play.For(2, "1");
		Assert.Equal(0, Play.Runner.GetComponent<RunnerController>().runSpeed);
		Assert.False(GameObject.Find("Princess").renderer.enabled);
		Play.For(1.7f);
		// GUI.drawn keeps only what the last frame drew, so this sees the prompt in the current
		// frame.
		Assert.Contains(GUI.drawn, d => d.texture == Play.Find<IntroScript>()._touchToStart);
		Play.For(0.5f, "0.1");
		Assert.True(Play.Runner.GetComponent<RunnerController>().runSpeed > 0);
		Assert.True((float)Play.Field(Play.Find<TimeOfDayManager>(), "_startingTime") >= 0);
		// After the touch, the prompt is no longer drawn in the latest frame.
		Assert.DoesNotContain(GUI.drawn, d => d.texture == Play.Find<IntroScript>()._touchToStart);
	}

	/// <summary>Whether the object's place is within what the camera shows.</summary>
	static bool Seen(Camera camera, string name)
	{
		// orthographicSize is half of the view height and the 960 by 640 screen is 1.5 times as
		// wide as it is high. With size 2.2, an object counts as seen within 3.3 units sideways
		// and 2.2 up or down, and only if it is in front of the camera in z.
		Vector3 p = GameObject.Find(name).transform.position, c = camera.transform.position;
		float size = camera.orthographicSize;
		return p.z > c.z && System.Math.Abs(p.x - c.x) < size * 1.5f && System.Math.Abs(p.y - c.y) < size;
	}

	[Fact]
	public void DramaRampsSpeedZoomsWithTheComboTheHudCountsAndDeathFadesToTheOutro()
	{
		Play.StartRun();
		Play.For(1);
		GameObject hud = GameObject.Find("HUD");
		Camera camera = GameObject.Find("Runner_Camera").camera;
		Assert.False(GameObject.Find("Quad_Game_Over").renderer.enabled);
		// The HUD shows the distance in whole metres with an m suffix, at most one metre behind
		// the camera's x.
		Assert.InRange(int.Parse(hud.transform.Find("DistanceText").GetComponent<TextMesh>().text.TrimEnd('m')), (int)camera.transform.position.x - 1, (int)camera.transform.position.x);
		Assert.Equal(8, Play.Runner.GetComponent<RunnerController>().runSpeed);

		DramaManager drama = Play.Find<DramaManager>();
		drama.RegisterEnemyKill();
		drama.RegisterEnemyKill();
		// The hero is paused, moved and stopped so that the camera checks below measure a still
		// target.
		Play.Runner.GetComponent<RunnerController>().Pause();
		Play.Runner.transform.position = new Vector3(1505, 1, 0);
		Play.Runner.rigidbody.velocity = Vector3.zero;
		drama.ShakeCamera(0.3f);
		Play.For(1);
		Assert.Equal("2 KILLS", hud.transform.Find("KillText").GetComponent<TextMesh>().text);
		Assert.Equal("DOUBLE KILL", hud.transform.Find("ComboText").GetComponent<TextMesh>().text);
		Assert.Equal(12, Play.Runner.GetComponent<RunnerController>().runSpeed, 2);
		// With the double kill combo, the orthographic size is 1 plus 1.2.
		Assert.Equal(1.2f + 1, camera.orthographicSize, 2);
		// the camera settles one unit behind the hero, where it was before the shake
		Assert.Equal(0.5f, camera.transform.position.y, 3);
		Assert.Equal(Play.Runner.transform.position.z - 1, camera.transform.position.z, 3);
		// All scenery lies beyond the camera in z, so none of it is behind the view.
		Assert.All(Object.FindObjectsOfType(typeof(SceneryController)), s => Assert.True(((Component)s).transform.position.z > camera.transform.position.z));
		Assert.True(Seen(camera, "Sun(Clone)") && Seen(camera, "Moon(Clone)") && Seen(camera, "HUD"));
		drama.BreakCombo();
		Play.For(1.5f);
		Assert.Equal("", hud.transform.Find("KillText").GetComponent<TextMesh>().text);
		Assert.Equal("", hud.transform.Find("ComboText").GetComponent<TextMesh>().text);

		Play.Runner.GetComponent<RunnerController>().OnRunnerHit();
		Play.For(1.1f);
		Assert.True(Seen(camera, "Quad_Game_Over") && GameObject.Find("Quad_Game_Over").renderer.enabled);
		Assert.True((bool)Play.Field(Play.Find<HUDManager>(), "_fadeInDone"));
		// Together with the 1.1 s above, this is the wait from the hit to the outro.
		Play.For(9.6f);
		Assert.Equal("RunnerOutro", Application.loadedLevelName);
	}

	[Fact]
	public void MarqueeSlidesInWaitsSlidesOutAndDropsASecondMessage()
	{
		Play.Boot();
		Engine.LoadScene("RunnerRunning");
		Play.For(0.1f);
		GameObject marquee = GameObject.Find("Marquee");
		Marquee.ShowMessage("HELLO");
		Play.For(1);
		// A second message while the first is showing is dropped; the text below stays HELLO to
		// the end.
		Marquee.ShowMessage("AGAIN");
		Assert.True(marquee.renderer.enabled && GameObject.Find("Marquee_Shadow").renderer.enabled);
		Assert.Equal(0, marquee.transform.position.x, 3);
		Assert.Equal("HELLO", marquee.transform.Find("Marquee_Text").GetComponent<TextMesh>().text);
		// At 5.5 s after it was shown, the message still rests at x 0; 1.6 s later it has slid out
		// to x -6 and is hidden.
		Play.For(4.5f);
		Assert.Equal(0, marquee.transform.position.x, 3);
		Play.For(1.6f);
		Assert.Equal(-6, marquee.transform.position.x, 3);
		Assert.False(marquee.renderer.enabled);
		Assert.Equal("HELLO", marquee.transform.Find("Marquee_Text").GetComponent<TextMesh>().text);
	}
}

/*
 * Checks the menu pages, buttons, volume and language settings, and how records persist across
 * boots. Menu state is read from private fields through Play.Field: the type name on top of the
 * page stack, whether a button is shown, and the volume of the music source. Touches are given as
 * times into Play.For, some with an @x,y position, so the positions below have to match where the
 * buttons stand. Play.Boot(true) starts the game again and keeps what PlayerPrefs already holds,
 * which the persistence tests depend on.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Native;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The page on top of the stack is the one being shown.
	/// </summary>
	static string Page() { return ((Stack)Play.Field(Play.Find<Menu>(), "_menuPageStack")).Peek().GetType().Name; }
	static bool Shown(string button) { return (bool)Play.Field(GameObject.Find(button).GetComponent<ProceedButton>(), "_shown"); }
	static float Music() { return GameObject.Find("AudioManager").audio.volume; }

	[Fact]
	public void BootShowsTheSplashResetsRecordsOnAFirstRunAndATouchRevealsTheMainPage()
	{
		Engine.Reset();
		// Setting FilePath to null clears the values and loads no file, so preferences live only
		// in memory and start empty.
		PlayerPrefs.FilePath = null;
		PlayerPrefs.SetInt("_allTimeHighDistanceKey", 500);
		Play.Boot(true);
		Play.For(1);
		Assert.Equal("SplashScreenMenuPage", Page());
		// On a first run the record of 500 set before the boot is reset to 0.
		Assert.Equal(0, Play.Find<PersistenceManager>().GetAllTimeDistanceRecord());
		Renderer background = GameObject.Find("Background_Main").renderer;
		Assert.Same(Play.Find<Menu>()._backgroundSplashScreen, background.material.mainTexture);
		Assert.True(background.enabled && background.material.color.a == 1);

		Play.For(0.04f, "0");
		Assert.Equal("MainMenuPage", Page());
		// The music starts at 0.1 on the main page and reaches 1 after 2.5 s, while the buttons
		// appear one after another.
		Assert.Equal(0.1f, Music());
		Play.For(2.5f);
		Assert.True(Music() == 1);
		Assert.True(Shown("ButtonPlay") && !Shown("ButtonOptions"));
		Play.For(2.5f);
		Assert.True(Shown("ButtonOptions") && Shown("ButtonOpenFeint") && Shown("ButtonOtherGames"));
		Assert.Contains(GUI.drawn, d => d.texture == Play.Find<Menu>()._buttonOtherGames && d.color.a == 1);
	}

	[Fact]
	public void RecordsStayOnceTheFirstRunIsDone()
	{
		Play.Boot();
		Play.Find<PersistenceManager>().SaveFirstRunDone();
		PlayerPrefs.SetInt("_allTimeHighDistanceKey", 500);
		Play.Boot(true);
		// Once the first run is marked done, a new boot keeps the stored record.
		Assert.Equal(500, Play.Find<PersistenceManager>().GetAllTimeDistanceRecord());
	}

	[Fact]
	public void MenuButtonsPushAndPopPagesOpenTheDashboardAndTheStoreAndPlayGoesToTheTutorial()
	{
		Play.Boot();
		Play.For(7, "1");
		Play.For(1, "0.5@480,290");
		Assert.Equal("OptionsMenuPage", Page());
		Play.For(1, "0.5@480,150");
		Assert.Equal("CreditsMenuPage", Page());
		Assert.DoesNotContain(GUI.drawn, d => d.texture == Play.Find<Menu>()._buttonCredits);
		// the credits page has no options buttons: a touch on the sound button's place only goes back
		Play.For(1, "0.5@280,360");
		Assert.Equal("OptionsMenuPage", Page());
		// The touch on the credits page went back without changing the sound volume, which is
		// still 10.
		Assert.Equal(10, Play.Find<PersistenceManager>().GetSoundsVolume());
		Play.For(1, "0.5@50,50");
		Assert.Equal("MainMenuPage", Page());
		// The first touch opens the dashboard and the second opens one URL; the open page does not
		// change.
		Play.For(2, "0.5@480,220", "1.5@480,150");
		Assert.Equal(1, NativeNotifications.dashboardLaunches);
		Assert.Single(Application.openedURLs);
		Play.For(2, "0.5@480,360");
		Assert.Equal("RunnerIntro", Application.loadedLevelName);
	}

	[Fact]
	public void EachPageShowsItsBackgroundAfterAPushABackAndALanguageChange()
	{
		Play.Boot();
		Menu menu = Play.Find<Menu>();
		Material background = GameObject.Find("Background_Main").renderer.material;
		Play.For(7.5f, "1", "7@480,290");
		Assert.Same(menu._backgroundOptions, background.mainTexture);
		// A language change on the options page keeps the options background.
		Play.For(1, "0.5@680,360");
		Assert.Same(menu._backgroundOptions, background.mainTexture);
		Play.For(1, "0.5@480,150");
		Assert.Same(menu._backgroundCredits, background.mainTexture);
		// A touch with no position goes back from the credits page.
		Play.For(1, "0.5");
		Assert.Same(menu._backgroundOptions, background.mainTexture);
		Play.For(1, "0.5@50,50");
		Assert.Same(menu._backgroundMain, background.mainTexture);
	}

	[Fact]
	public void VolumeButtonsStepAndSaveTheSettingsAndTheMusicFollowsAtOnce()
	{
		Play.Boot();
		Menu menu = Play.Find<Menu>();
		PersistenceManager persistence = Play.Find<PersistenceManager>();
		// From volume 10, one press on the sound button wraps it to 0, which is saved at once.
		Play.For(8, "1", "7@480,290", "7.5@280,360");
		Assert.Equal(0, PlayerPrefs.GetInt("_soundsVolumeKey"));
		Assert.Same(menu._buttonsSound[0], GameObject.Find("SoundButtonPlus").GetComponent<ProceedButton>()._texture);

		Play.For(1, "0.5@280,360", "0.7@480,360");
		Assert.Equal(1, persistence.GetSoundsVolume());
		Assert.Equal(0, persistence.GetMusicVolume());
		// The music button was pressed once, so music volume 0 also silences the music source.
		Assert.Equal(0, Music());
		Play.For(1, "0.5@480,360");
		// Music volume level 1 gives a source volume of 0.1.
		Assert.Equal(0.1f, Music(), 3);
		Assert.Same(menu._buttonsMusic[1], GameObject.Find("MusicButtonPlus").GetComponent<ProceedButton>()._texture);

		AudioSource click = null;
		foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
			if (source.clip == menu._soundOnButtonPressed) click = source;
		// The click sound's volume follows the sound setting of 1, which is 0.1.
		Assert.Equal(0.1f, click.volume, 3);
	}

	[Fact]
	public void LanguageTogglesReloadsLocalizedAssetsAndIsRestoredAtTheNextStart()
	{
		Play.Boot();
		Play.For(8, "1", "7@480,290", "7.5@680,360");
		Assert.Equal("FR", Play.Find<LocalizationManager>().GetLocalizationAssetsSuffix());

		// The language chosen before the new boot comes back with it.
		Play.Boot(true);
		Engine.LoadScene("RunnerRunning");
		Play.For(0.1f);
		// Textures that were never registered are placeholders named by their path, so the name
		// shows which localized file was loaded.
		Assert.Equal("Localization/FR/Marquee/Marquee_FR", GameObject.Find("Marquee").renderer.material.mainTexture.name);
		Play.Find<LocalizationManager>().ChangeToNextLanguage();
		Assert.Equal("Localization/EN/Marquee/Marquee_EN", GameObject.Find("Marquee").renderer.material.mainTexture.name);
		Assert.Equal("Localization/Assets/Background/Loading_Background_EN", GameObject.Find("Loading").renderer.material.mainTexture.name);
	}
}

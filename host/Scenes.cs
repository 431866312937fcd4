// The start's share of the engine's work: it builds the game's scenes from the game's own
// components, with the objects, names and inspector values that the scripts look up. No game logic
// lives here. Art and sound are blank placeholders named by their paths.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The level that Start loads first; Build needs a case with exactly this name, since a name
	/// without a case builds nothing.
	/// </summary>
	public const string Boot = "Menu";

	/// <summary>Builds the boot scene; FlowManager's loads come back through Build.</summary>
	public static void Start()
	{
		// Set before the first load so that this load and every later load by name come back into
		// Build; set afterwards, the boot load would not reach it.
		Engine.SceneLoader = Build;
		// Runs before any scene is built because BuildRunning hands the static prefab arrays to
		// the factories; run later, those fields would still be null when the running scene is
		// built.
		RegisterPrefabs();
		Engine.LoadScene(Boot);
	}

	/// <summary>
	/// Maps a level name to its builder; an unmatched name is still logged but adds no objects and
	/// throws nothing.
	/// </summary>
	public static void Build(string level)
	{
		Debug.Log("Scene loaded: " + level);
		switch (level)
		{
			case "Menu": BuildMenu(); break;
			case "RunnerIntro": BuildIntro(); break;
			case "RunnerRunning": BuildRunning(); break;
			case "RunnerOutro": BuildOutro(); break;
		}
	}

	/// <summary>
	/// Objects are found by name, for example Program.Status looks up HUD, Runner, Background_Main
	/// and AudioManager, so renaming one here breaks those lookups; a null parent leaves the object
	/// at the root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>A drawn box of the given size at the given place under its parent.</summary>
	static GameObject Quad(string name, GameObject parent, Vector3 position, Vector3 size)
	{
		// The position is local to the parent and the scale carries the size; the MeshRenderer
		// supplies the renderer that BuildStory switches off and that Program.Status reads the
		// background texture from.
		GameObject go = Obj(name, parent);
		go.transform.localPosition = position;
		go.transform.localScale = size;
		go.AddComponent<MeshRenderer>();
		return go;
	}

	/// <summary>
	/// Loads by path and type, so the path is the only tie to the asset.
	/// </summary>
	static Texture2D Tex(string path) { return (Texture2D)Resources.Load(path, typeof(Texture2D)); }
	/// <summary>
	/// A fresh clip whose only set field is its name.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Loads the path plus each index from 0 to count minus 1: with 11 this gives Button_Sound_0 to
	/// Button_Sound_10, the same 0 to 10 steps that ProceedButton indexes with the stored volume.
	/// </summary>
	static Texture[] Textures(string path, int count)
	{
		Texture[] textures = new Texture[count];
		for (int i = 0; i < count; i++) textures[i] = Tex(path + i);
		return textures;
	}

	/// <summary>Rects are GUI pixels from the top left of the 960 x 640 screen.</summary>
	static ProceedButton Button(string name, GameObject parent, Rect rect, Texture texture)
	{
		ProceedButton button = Obj(name, parent).AddComponent<ProceedButton>();
		button._rect = rect;
		button._texture = texture;
		// An empty array rather than null, so the loop over _pageButtons in ProceedButton.OnGUI
		// runs zero times for every button that is not given page buttons.
		button._pageButtons = new ProceedButton[0];
		return button;
	}

	static void Letterbox()
	{
		// A full-width quad at z 5 that carries the loading screen and the letterbox; the intro,
		// running and outro builders each call this last.
		GameObject loading = Quad("Loading", null, new Vector3(0, 0, 5), new Vector3(16, 10, 1));
		loading.AddComponent<LocalizedLoadingScreen>();
		loading.AddComponent<Letterbox>();
	}

	static void BuildMenu()
	{
		GameObject flow = Obj("FlowManager", null);
		flow.AddComponent<FlowManager>();
		flow.AddComponent<FadeToBlack>();
		Obj("InputManager", null).AddComponent<InputManager>();
		Obj("PersistenceManager", null).AddComponent<PersistenceManager>();
		// The music source sits on the object named AudioManager because Program.Status reads the
		// music volume from that object's audio source.
		GameObject audio = Obj("AudioManager", null);
		AudioSource music = audio.AddComponent<AudioSource>();
		music.clip = Clip("Music");
		music.loop = true;
		music.Play();
		audio.AddComponent<AudioManager>();
		Obj("LocalizationManager", null).AddComponent<LocalizationManager>();
		Obj("LocalizedAssetsObserver", null).AddComponent<LocalizedAssetsObserver>();
		Obj("OpenFeintManager", null).AddComponent<OpenFeintManager>();

		GameObject scene = Obj("MenuScene", null);
		GameObject menuObject = Obj("Menu", scene);
		menuObject.AddComponent<Camera>();
		// Sits at local z 10, behind the rest of the menu; Program.Status prints the name of its
		// texture.
		Quad("Background_Main", menuObject, new Vector3(0, 0, 10), new Vector3(16, 10, 1));
		// its loads come first: the menu then shows the page's background over them
		menuObject.AddComponent<LocalizedMenu>();
		Menu menu = menuObject.AddComponent<Menu>();
		menu._backgroundSplashScreen = Tex("Menu/Background_Splash");
		menu._backgroundMain = Tex("Menu/Background_Main");
		menu._backgroundCredits = Tex("Menu/Background_Credits");
		menu._backgroundOptions = Tex("Menu/Background_Options");
		menu._buttonPlay = Tex("Menu/Button_Play");
		menu._buttonOptions = Tex("Menu/Button_Options");
		menu._buttonOpenFeint = Tex("Menu/Button_OpenFeint");
		menu._buttonOtherGames = Tex("Menu/Button_OtherGames");
		// Eleven textures each, one per volume step from 0 to 10.
		menu._buttonsSound = Textures("Menu/Options/Button_Sound_", 11);
		menu._buttonsMusic = Textures("Menu/Options/Button_Music_", 11);
		menu._buttonLanguage = Tex("Menu/Options/Button_Language");
		menu._buttonCredits = Tex("Menu/Button_Credits");
		menu._buttonBack = Tex("Menu/Button_Back");
		menu._soundOnButtonPressed = Clip("ButtonPressed");

		// Centred across 960: x 380 plus half of the width 200 gives 480, and the rows step down
		// by 70, which is a 60-high button plus a 10-pixel gap.
		Button("ButtonPlay", scene, new Rect(380, 250, 200, 60), menu._buttonPlay);
		Button("ButtonOptions", scene, new Rect(380, 320, 200, 60), menu._buttonOptions);
		Button("ButtonOpenFeint", scene, new Rect(380, 390, 200, 60), menu._buttonOpenFeint);
		Button("ButtonOtherGames", scene, new Rect(380, 460, 200, 60), menu._buttonOtherGames);
		// Uses the same rect as ButtonOtherGames; in ProceedButton.OnGUI the shown buttons under a
		// page are not drawn while that page pokes the invisible button, so on the options page
		// only this button is drawn and answers there.
		ProceedButton credits = Button("Button_Credits", Obj("ButtonsCredits", scene), new Rect(380, 460, 200, 60), menu._buttonCredits);
		// No texture yet: pressing the button sets _texture from menu._buttonsSound at the new
		// volume.
		ProceedButton sound = Button("SoundButtonPlus", scene, new Rect(200, 200, 160, 160), null);
		ProceedButton musicButton = Button("MusicButtonPlus", scene, new Rect(400, 200, 160, 160), null);
		ProceedButton language = Button("ButtonLanguage", scene, new Rect(600, 200, 160, 160), menu._buttonLanguage);
		// Covers the whole screen, with Screen's size read once when the scene is built.
		ProceedButton back = Button("InvisibleButton", scene, new Rect(0, 0, Screen.width, Screen.height), menu._buttonBack);
		// OnGUI checks these page buttons before the full-screen rect, and the shared last-pressed
		// frame then stops a back press in the same frame, so a touch on an options button does
		// not also go back.
		back._pageButtons = new ProceedButton[] { sound, musicButton, language, credits };
	}

	static void BuildIntro()
	{
		GameObject tutorial = Obj("Tutorial", null);
		tutorial.AddComponent<RunnerIntro>();
		tutorial.AddComponent<LocalizedTutorial>();
		Letterbox();
	}

	static void BuildRunning()
	{
		Obj("GameConfig", null).AddComponent<GameConfigController>();

		GameObject camera = Obj("Runner_Camera", null);
		camera.transform.position = new Vector3(0, 0.5f, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<RunnerCameraController>();
		// A child of the camera at local z 15, so it moves with the camera.
		Quad("SkyFilter", camera, new Vector3(0, 0, 15), new Vector3(16, 10, 1)).AddComponent<SkyFilter>();
		Quad("Marker", null, new Vector3(0, 1.2f, 0), new Vector3(0.1f, 0.1f, 1));

		GameObject marquee = Quad("Marquee", null, new Vector3(6, 2.5f, 0), new Vector3(4, 0.5f, 1));
		Obj("Marquee_Text", marquee).AddComponent<TextMesh>();
		marquee.AddComponent<LocalizedMaterialAsset>();
		marquee.AddComponent<Marquee>();
		Quad("Marquee_Shadow", null, new Vector3(6, 2.45f, 0.1f), new Vector3(4, 0.5f, 1));

		// Parented under the camera at local z 1 so the HUD follows the camera; Program.Status
		// reads each of the four texts below by child name, so those names must match.
		GameObject hud = Obj("HUD", camera);
		hud.transform.localPosition = new Vector3(0, 0, 1);
		foreach (string text in new string[] { "DistanceText", "KillText", "ComboText", "TimeText" })
			Obj(text, hud).AddComponent<TextMesh>();
		hud.AddComponent<FadeToBlack>();
		hud.AddComponent<HUDManager>();
		Quad("Quad_Game_Over", camera, new Vector3(0, 0, 1), new Vector3(4, 1, 1)).AddComponent<LocalizedGameOver>()._assetExtension = "";

		BuildRunner();
		BuildStory();

		Obj("Drama", null).AddComponent<DramaManager>();
		Obj("TimeOfDay", null).AddComponent<TimeOfDayManager>();
		SpecialFXManager specialFX = Obj("SpecialFX", null).AddComponent<SpecialFXManager>();
		specialFX._prefabs = new Transform[] { _barrelExplosion, _crateExplosion, _fireworkExplosion };

		GameObject blocks = Obj("Blocks", null);
		blocks.AddComponent<BlocksFactory>()._prefabs = _blocks;
		blocks.GetComponent<BlocksFactory>()._poolSize = 12;
		blocks.AddComponent<BlocksManager>();
		GameObject enemies = Obj("Enemies", null);
		enemies.AddComponent<EnemiesFactory>()._prefabs = _enemies;
		enemies.GetComponent<EnemiesFactory>()._poolSize = 16;
		enemies.AddComponent<EnemiesManager>();
		GameObject props = Obj("Props", null);
		props.AddComponent<PropsFactory>()._prefabs = _props;
		props.AddComponent<PropsManager>();
		GameObject scenery = Obj("Scenery", null);
		scenery.AddComponent<SceneryFactory>()._prefabs = _scenery;
		// This component is added by its name as a string rather than by generic type.
		scenery.AddComponent("SceneryManager");

		Letterbox();
	}

	static void BuildRunner()
	{
		GameObject runner = Obj("Runner", null);
		runner.transform.position = new Vector3(0, 1.5f, 0);
		runner.AddComponent<Rigidbody>();
		runner.AddComponent<CharacterController>().size = new Vector3(0.3f, 0.4f, 1);
		Quad("Runner_Sprite", runner, Vector3.zero, new Vector3(0.5f, 0.5f, 1)).AddComponent<AnimatedSprite>();
		foreach (string fx in new string[] { "FX_Cloud", "FX_DustLand", "FX_HitEnemy", "FX_HitRunner", "FX_SwordAttack", "FX_AssOnFire", "FX_Comeback" })
			Obj(fx, runner).AddComponent<ParticleEmitter>();

		// the hub first, so the ground it sees is up to date when the states run
		runner.AddComponent<RunnerController>();
		runner.AddComponent<RunnerAnimationController>();
		runner.AddComponent<RunnerFXController>();
		RunnerSFXController sfx = runner.AddComponent<RunnerSFXController>();
		sfx._SFXHit = Clip("Hit");
		sfx._SFXJump = Clip("Jump");
		sfx._SFXFootstep1 = Clip("Footstep1");
		sfx._SFXFootstep2 = Clip("Footstep2");
		sfx._SFXHurt = Clip("Hurt");
		// Program.Status reads this StateMachine's _currentState field by reflection to print the
		// state's type name.
		runner.AddComponent<StateMachine>();
		runner.AddComponent<RunnerStateStand>();
		runner.AddComponent<RunnerStateFall>();
		runner.AddComponent<RunnerStateLand>();
		runner.AddComponent<RunnerStateRun>();
		RunnerStateJump jump = runner.AddComponent<RunnerStateJump>();
		jump._configJumpForce = 3;
		jump._configTimeJumpHold = 0.2f;
		runner.AddComponent<RunnerStateAttack>();
		runner.AddComponent<RunnerStateRebound>();
		runner.AddComponent<RunnerStateExplode>();
		runner.AddComponent<RunnerStateDead>();
	}

	static void BuildStory()
	{
		// Built with its renderer off, so it is not drawn until something turns the renderer on.
		Quad("Logo", null, new Vector3(0, 1.5f, 1), new Vector3(2, 1, 1)).renderer.enabled = false;
		Quad("Princess", null, new Vector3(1.2f, 0.7f, 0.5f), new Vector3(0.3f, 0.4f, 1));
		Quad("Red", null, new Vector3(1.6f, 0.7f, 0.5f), new Vector3(0.3f, 0.4f, 1));
		Quad("Blue", null, new Vector3(2, 0.7f, 0.5f), new Vector3(0.3f, 0.4f, 1));
		IntroScript intro = Obj("Intro", null).AddComponent<IntroScript>();
		intro._cloudSound = Clip("Cloud");
		intro._hitSound = Clip("Hit");
		intro._boomSound = Clip("Boom");
		intro._touchToStart = Tex("Intro/TouchToStart");
	}

	static void BuildOutro()
	{
		RunnerOutro outro = Obj("RunnerOutro", null).AddComponent<RunnerOutro>();
		outro._background = Tex("Outro/Background");
		// This Font instance is shared with the summary below, so both draw with the same font
		// object.
		outro._font = new Font();

		GameObject summaryObject = Obj("Summary", null);
		Quad("Runner_Dead", summaryObject, new Vector3(0, 0, 5), new Vector3(4, 3, 1));
		GameObject buttons = Obj("Menu_ButtonsGame", summaryObject);
		// Mirrored about the centre: 200 plus 760 gives 960, and both buttons are 200 wide on the
		// row from y 540 to 600.
		Button("ProceedButton_Menu", buttons, new Rect(200, 540, 200, 60), null);
		Button("ProceedButton_PlayAgain", buttons, new Rect(560, 540, 200, 60), null);
		Summary summary = summaryObject.AddComponent<Summary>();
		summary._font = outro._font;
		// Loads Rank_0 to Rank_4.
		summary._rankIcons = Textures("Outro/Rank_", 5);
		summary._summaryBackground = Tex("Outro/Summary_Background");
		summary._buttonMenu = Tex("Outro/Button_Menu");
		summary._buttonPlayAgain = Tex("Outro/Button_PlayAgain");
		summary._stampSound = Clip("Stamp");
		summary._counterSound = Clip("Counter");
		summaryObject.AddComponent<LocalizedSummary>();

		Letterbox();
	}

	/// <summary>
	/// Filled once by RegisterPrefabs and read by each call to BuildRunning, so every running scene
	/// gets the same prefab objects.
	/// </summary>
	static Transform[] _blocks, _enemies, _props, _scenery;
	static Transform _barrelExplosion, _crateExplosion, _fireworkExplosion;

	static GameObject Prefab(string name, Vector3 size) { return Quad(name, null, Vector3.zero, size); }

	/// <summary>The assets that the scripts instantiate or load by path.</summary>
	static void RegisterPrefabs()
	{
		// Set for all the prefab building below and cleared at the end of this method, so every
		// object made in between is made with the flag on.
		Engine.BuildingAssets = true;
		// Registered under the paths that are loaded by name.
		Resources.Register("Prefabs/Loading/Loading_Black_Top", Prefab("Loading_Black_Top", new Vector3(16, 1, 1)));
		Resources.Register("Prefabs/Loading/Loading_Black_Bottom", Prefab("Loading_Black_Bottom", new Vector3(16, 1, 1)));

		_blocks = new Transform[3];
		// Block widths by index: index 0 is 2 wide, index 1 is 3 wide and index 2 is 4 wide.
		float[] widths = { 2, 3, 4 };
		for (int i = 0; i < 3; i++)
		{
			GameObject block = Prefab("Block", new Vector3(widths[i], 2, 1));
			block.AddComponent<BoxCollider>();
			block.AddComponent<BlockController>();
			_blocks[i] = block.transform;
		}

		_enemies = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			// Index 0 is Red and index 1 is Blue; EnemiesManager.AddEnemy passes each type minus
			// one to Spawn, so types 1 and 2 become indices 0 and 1.
			GameObject enemy = Prefab(i == 0 ? "Red" : "Blue", new Vector3(0.3f, 0.3f, 1));
			GameObject body = Obj("Enemy", enemy);
			body.AddComponent<BoxCollider>().isTrigger = true;
			body.AddComponent<SendCollisionUpward>();
			Obj("Explosion", enemy).AddComponent<ParticleSystem>();
			enemy.AddComponent<Animation>();
			enemy.AddComponent<LetterController>();
			EnemyController controller = enemy.AddComponent<EnemyController>();
			controller._animNameStand = "Stand";
			controller._animNameAttack = "Attack";
			controller._animNameReceive = "Receive";
			_enemies[i] = enemy.transform;
		}

		GameObject crate = Prefab("Crate", new Vector3(0.3f, 0.3f, 1));
		crate.AddComponent<BoxCollider>().isTrigger = true;
		SpecialFX crateFX = crate.AddComponent<SpecialFX>();
		crateFX._type = SpecialFXType.crateExplosion;
		// The crate's own SpecialFX is handed to its controller; SpecialFX.Trigger spawns the
		// effect only once until ResetPooling clears it.
		crate.AddComponent<CrateController>()._destructionFX = crateFX;
		GameObject barrel = Prefab("Crate_Explosive", new Vector3(0.3f, 0.3f, 1));
		barrel.AddComponent<BoxCollider>().isTrigger = true;
		// Unlike the plain crate, this one has no SpecialFX of its own; _explodes is set instead.
		barrel.AddComponent<CrateController>()._explodes = true;
		GameObject fireworks = Prefab("Fireworks", new Vector3(0.4f, 0.2f, 1));
		fireworks.AddComponent<Rigidbody>().useGravity = false;
		fireworks.AddComponent<BoxCollider>().isTrigger = true;
		fireworks.AddComponent<SpecialFX>()._type = SpecialFXType.fireworkExplosion;
		GameObject pivot = Obj("Fireworks_Pivot", fireworks);
		foreach (string part in new string[] { "Fireworks_Smoke", "Fireworks_Flame", "Fireworks_Energy" })
			Obj(part, pivot).AddComponent<ParticleSystem>();
		// Found right after the loop above creates it, so the trigger can be added to the energy
		// part.
		pivot.transform.Find("Fireworks_Energy").gameObject.AddComponent<BoxCollider>().isTrigger = true;
		fireworks.AddComponent<FireworksController>();
		_props = new Transform[] { crate.transform, barrel.transform, fireworks.transform };

		string[] sceneryNames = { "Cloud", "Sun", "Moon", "StarrySky", "Trees", "HouseSmall", "HouseBig" };
		_scenery = new Transform[sceneryNames.Length];
		for (int i = 0; i < sceneryNames.Length; i++)
		{
			GameObject element = Prefab(sceneryNames[i], new Vector3(1, 1, 1));
			// The cast gives each element the SceneryElement value numbered by its index, so this
			// name list must keep the enum's order.
			element.AddComponent<SceneryController>()._sceneryElement = (SceneryElement)i;
			_scenery[i] = element.transform;
		}

		// These effect roots have only a ParticleSystem, with no renderer or collider.
		_barrelExplosion = FX("BarrelExplosion");
		_crateExplosion = FX("CrateExplosion");
		_fireworkExplosion = FX("FireworkExplosion");
		Engine.BuildingAssets = false;
	}

	static Transform FX(string name)
	{
		GameObject fx = Obj(name, null);
		fx.AddComponent<ParticleSystem>();
		return fx.transform;
	}
}

// Stands in for the engine's scenes: builds each scene the scripts load, with the objects named as the scripts
// find them and the scripts' fields set as the inspector would. GUITextures lie on the 1280 x 800 screen in
// fractions of it; what the scripts slide in starts off screen.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each name maps to a builder that Engine.Load runs after dropping the previous scene's
	/// objects; the levels get Level1 to Level15.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["boot"] = BootScene;
		Engine.scenes["Menu"] = MenuScene;
		Engine.scenes["Settings"] = SettingsScene;
		Engine.scenes["Store"] = StoreScene;
		Engine.scenes["SharkSelection"] = SharkSelectionScene;
		Engine.scenes["Loading"] = LoadingScene;
		Engine.scenes["LevelComplete"] = LevelCompleteScene;
		Engine.scenes["LevelFail"] = LevelFailScene;
		Engine.scenes["GameWin"] = GameWinScene;
		for (int i = 1; i <= 15; i++)
		{
			// A copy per pass, so each lambda keeps its own number; capturing the shared loop
			// variable i would build level 16 for every name.
			int level = i;
			Engine.scenes["Level" + level] = () => LevelScene(level);
		}
	}

	static GameObject Obj(string name, float x, float y, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x and y are local to it; the children of the
		// menu panels and of WishBoard rely on this.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static GUITexture Tex(string name, float x, float y, Transform parent = null)
	{
		GUITexture texture = Obj(name, x, y, parent).AddComponent<GUITexture>();
		// A 100 by 100 inset from the position, so a texture at (0.1, 0.4) covers pixels 128 to
		// 228 across and 320 to 420 up on the 1280 x 800 screen.
		texture.pixelInset = new Rect(0f, 0f, 100f, 100f);
		return texture;
	}

	static GUIText Text(string name, float x, float y)
	{
		return Obj(name, x, y).AddComponent<GUIText>();
	}

	static T Script<T>() where T : Component, new()
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	// Fills the script's unset GameObject, Transform, GUITexture and GUIText fields with new objects named after them.
	static T Fill<T>(T script, float x, float y) where T : Component
	{
		// GetFields() without flags lists only public fields, static ones included; private
		// fields, [SerializeField] ones and fields of other types are left alone and must be set
		// by hand.
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			// Fields set before the call are kept, so the builders set their own fields first and
			// call Fill last.
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Transform))
			{
				GameObject go = Obj(field.Name, x, y);
				// The cast gives the conditional one type; a GameObject field gets the object, a
				// Transform field its transform.
				field.SetValue(script, field.FieldType == typeof(GameObject) ? (object)go : go.transform);
			}
			else if (field.FieldType == typeof(GUITexture))
				field.SetValue(script, Tex(field.Name, x, y));
			else if (field.FieldType == typeof(GUIText))
				field.SetValue(script, Text(field.Name, x, y));
		}
		return script;
	}

	static GameObject Camera()
	{
		// At (0, 1), the same spot as the menu's CamPosMain.
		GameObject camera = Obj("Main Camera", 0f, 1f);
		camera.tag = "MainCamera";
		return camera;
	}

	static void BootScene()
	{
		GameObject configs = new GameObject("GameConfigs");
		configs.AddComponent<GameConfigs>();
		configs.AddComponent<AndroidInApps>();
		configs.AddComponent<UnityAdsExample>();
	}

	static void MenuScene()
	{
		MenuHandler menu = Script<MenuHandler>();
		menu.MyCamera = Camera();
		menu.CamPosMain = Obj("CamPosMain", 0f, 1f).transform;
		menu.CamPosSet = Obj("CamPosSet", 20f, 1f).transform;
		menu.CamPosStore = Obj("CamPosStore", -20f, 1f).transform;
		// Title at y 1.5 sits 1200 pixels up and the buttons at -0.5 sit at -400, both off the
		// 800-pixel screen.
		menu.Title = Tex("Title", 0.28f, 1.5f);
		menu.Play = Tex("Play", 0.45f, -0.5f);
		menu.Settings = Tex("Settings", 0.33f, -0.5f);
		menu.Store = Tex("Store", 0.6f, -0.5f);
		menu.HomeStore = Tex("HomeStore", 0.05f, -0.5f);
		// Their local targets lie near (227.5, -61.4); the panels bring those on screen and the start above it.
		Transform settings = Obj("SettingsPanel", -227.4f, 61.6f).transform;
		// With the panel's offset, HomeSet starts at (0.19, 1.6): -227.4 + 227.59 across and 61.6
		// - 60 up.
		menu.HomeSet = Tex("HomeSet", 227.59f, -60f, settings);
		menu.SoundSet = Tex("SoundSet", 227.72f, -60f, settings);
		menu.MGamesSet = Tex("MGamesSet", 227.855f, -60f, settings);
		menu.LogoSet = Tex("LogoSet", 227.5f, -60f, settings);
		Transform store = Obj("StorePanel", -227.2f, 61.6f).transform;
		menu.NoAdds = Tex("NoAdds", 227.23f, -60f, store);
		menu.UnlockCnL = Tex("UnlockCnL", 227.82f, -60f, store);
		menu.UnlockCrocs = Tex("UnlockCrocs", 227.52f, -60f, store);
		menu.Buy1 = Tex("Buy1", 227.41f, -60f, store);
		menu.Buy2 = Tex("Buy2", 227.7001f, -60f, store);
		menu.Buy3 = Tex("Buy3", 228.0091f, -60f, store);
		menu.restore = Tex("restore", 227.7001f, -60f, store);
		menu.StoreTitle = Tex("StoreTitle", 227.5856f, -60.05544f, store);
		// Called after the fields above are set, so only the ones still null get new objects, at
		// (2, 2), off screen.
		Fill(menu, 2f, 2f);
		Fill(Script<menuanim>(), 0.5f, 0.5f);
		Script<menubtns>();
		Script<TestScenes>().isMenu = true;
	}

	static void SettingsScene()
	{
		Fill(Script<settingsanim>(), 0.5f, 0.5f);
		Script<menubtns>();
	}

	static void StoreScene()
	{
		JStore store = Script<JStore>();
		store.btn1 = Tex("btn1", 0.1f, 0.4f);
		store.btn2 = Tex("btn2", 0.4f, 0.4f);
		store.btn3 = Tex("btn3", 0.7f, 0.4f);
		store.restore = Tex("restore", 0.4f, 0.1f);
		storeanim anim = Script<storeanim>();
		// storeanim gets the same objects as JStore's buttons; left unset, Fill would give it new
		// objects under its own field names instead.
		anim.levels = store.btn1.gameObject;
		anim.sharks = store.btn2.gameObject;
		anim.all = store.btn3.gameObject;
		anim.restore = store.restore.gameObject;
		Fill(anim, 0.5f, 0.7f);
		Script<menubtns>();
	}

	static void SharkSelectionScene()
	{
		LevelSelection selection = Script<LevelSelection>();
		selection.HiddenSelector = Tex("HiddenSelector", 0.1875f, 0.2f);
		selection.PrevButton = Tex("PrevButton", 0.05f, 0.45f);
		selection.NextButton = Tex("NextButton", 0.88f, 0.45f);
		selection.Back = Tex("Back", 0.02f, 0.82f);
		// L must already be an array with room for 15; L1 to L15 lie 10 units apart, from x 0 to
		// 140.
		for (int i = 0; i < 15; i++)
			selection.L[i] = Obj("L" + (i + 1), 10f * i, 0f).transform;
		Fill(selection, 0.4f, 0.85f);
		Fill(Script<sharkselanim>(), 0.5f, 0.5f);
		Script<menubtns>();
	}

	static void LoadingScene()
	{
		Fill(Script<Loading>(), 0f, 0f).LoaderColor = new Color(1f, 1f, 1f, 1f);
	}

	static void LevelCompleteScene()
	{
		// LevelComplete's fields start at x -1, left of the screen.
		Fill(Script<LevelComplete>(), -1f, 0.5f);
		Fill(Script<completedanim>(), 0.5f, 0.5f);
		Script<TestScenes>().isLC = true;
	}

	static void LevelFailScene()
	{
		// LevelFail's fields are not filled and keep whatever the script gives them.
		Script<LevelFail>();
		Fill(Script<failanim>(), 0.5f, 0.5f);
		Script<TestScenes>().isLF = true;
	}

	static void GameWinScene()
	{
		GameWin win = Script<GameWin>();
		win.Win_Matter = Text("Win_Matter", 0.3f, 0.55f);
		win.Win_Matter1 = Text("Win_Matter1", 0.3f, 0.45f);
		// Both texts start inactive; since they are set, Fill skips them and places the rest at y
		// -1, below the screen.
		win.Win_Matter.gameObject.SetActive(false);
		win.Win_Matter1.gameObject.SetActive(false);
		Fill(win, 0.5f, -1f);
	}

	static void LevelScene(int level)
	{
		Camera();
		GameManager manager = Script<GameManager>();
		// The level number also sets how many enemies are built below.
		manager.LevelTarget = level;
		// The congrats board stays hidden: GameManager hides WishBoard at start.
		manager.WishBoard = Obj("WishBoard", 0f, 0f);
		manager.CongratsBoard = Tex("CongratsBoard", 0f, 0f, manager.WishBoard.transform);
		manager.NextButton = Tex("NextButton", 0f, 0f, manager.WishBoard.transform);
		manager.Share = Tex("Share", 0f, 0f, manager.WishBoard.transform);
		Tex("GameBtns_Bg", 0.28f, 0.88f);
		Text("CounterText", 0.75f, 0.95f);
		Text("ScoreHUD", 0.55f, 0.95f);
		Tex("AttackButn", 0.88f, 0.05f, Obj("Controlls", 0f, 0f).transform);
		Transform health = Obj("HealthBarObjs", 0f, 0f).transform;
		Tex("HealthBarFill", 0.06f, 0.9f, health);
		Tex("HealthBarFrame", 0.06f, 0.9f, health);
		Tex("HealthCroc", 0.01f, 0.9f, health);
		Tex("CounterIcon", 0.7f, 0.88f);
		Tex("TimerIcon", 0.85f, 0.88f);
		Tex("ScoreIcon", 0.5f, 0.88f);
		Tex("TaskPatch", 0.2f, 0.45f);
		Tex("TaskClose", 0.79f, 0.5f);
		Text("TaskText", 0f, 0f);
		Text("ScorePop", 0.5f, 0.4f);
		Obj("water_plane_top", 0f, 0f);
		Obj("BloodParticle", 0f, 0f).AddComponent<ParticleSystem>();
		// Only level 1 gets HelpObjects with HelpPop and HelpOk.
		if (level == 1)
		{
			Transform help = Obj("HelpObjects", 0f, 0f).transform;
			Tex("HelpPop", 0.25f, 0.1f, help);
			Tex("HelpOk", 0.45f, 0.2f, help);
		}
		GameObject player = Obj("Player", 0f, 0f);
		player.tag = "Player";
		player.AddComponent<Animation>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Collider>();
		player.AddComponent<Controller>();
		Obj("Armature", 0f, 0f, player.transform);
		// One enemy per level number: level 3 gives Enemy1 to Enemy3 at x 10, 20 and 30, tagged
		// EnemyMale, EnemyFeMale, EnemyMale, each walking between its own x and 4 units beyond;
		// all waypoints share the names Pos1 and Pos2.
		for (int i = 1; i <= level; i++)
		{
			GameObject person = Obj("Enemy" + i, 10f * i, 0f);
			person.tag = i % 2 == 1 ? "EnemyMale" : "EnemyFeMale";
			person.AddComponent<Enemy>();
			Walk walk = person.AddComponent<Walk>();
			walk.Pos1 = Obj("Pos1", 10f * i, 0f).transform;
			walk.Pos2 = Obj("Pos2", 10f * i + 4f, 0f).transform;
		}
		// Two crates tagged Objects and one tagged Ball, all at x -5.
		foreach (string name in new[] { "Crate1", "Crate2", "Ball" })
		{
			GameObject thing = Obj(name, -5f, 0f);
			thing.tag = name == "Ball" ? "Ball" : "Objects";
			thing.AddComponent<Rigidbody>();
		}
		// Ten bullets at y 20, well above the ground at -5.
		for (int i = 1; i <= 10; i++)
			Obj("Bullet" + i, 0f, 20f).tag = "Bullet";
		Obj("Water", 0f, -1f).tag = "Water";
		Obj("Ground", 0f, -5f).tag = "Ground";
		Script<PauseGame>();
		// The pausemenu fields go to (0.9, 0.9), near the top right corner.
		Fill(Script<pausemenu>(), 0.9f, 0.9f);
		Script<TestScenes>().isIngame = true;
	}
}

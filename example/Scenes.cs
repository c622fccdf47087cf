// The game's scenes, built in code as the editor's scene files would hold them, with no art: a texture or
// sprite is its rect and colour. The menu's camera is orthographic, 5 units high from its centre.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Only stores the builders; Engine.Load runs one when Application.LoadLevel names its scene,
	/// after destroying every object not kept.
	/// </summary>
	public static void Register ()
	{
		Engine.Scenes ["MenuPage"] = BuildMenu;
		Engine.Scenes ["Loading"] = () => new GameObject ("Loading").AddComponent<loading> ();
		for (int n = 1; n <= 10; n++) {
			// A copy per pass: a lambda capturing n itself would share the loop's variable and see
			// 11 once the loop ends.
			int level = n;
			Engine.Scenes ["LEVEL" + n] = () => BuildLevel (level);
		}
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to it: a child at local
	/// (0, -3.2, -20) of an object at (-15, 0, 30) stands at (-15, -3.2, 10).
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject (name);
		if (parent) {
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>
	/// The scale is also the collider's size, as Physics.Raycast reads a box: its position at the
	/// centre, its scale across.
	/// </summary>
	static GameObject Box (string name, GameObject parent, float x, float y, float z, float width, float height, float depth)
	{
		GameObject go = Make (name, parent, x, y, z);
		go.transform.localScale = new Vector3 (width, height, depth);
		go.AddComponent<BoxCollider> ();
		return go;
	}

	/// <summary>
	/// There is no collider, so a sprite is not pressed unless passed to Pressable; alpha only sets
	/// its colour and hides it from neither Click nor Physics.Raycast.
	/// </summary>
	static GameObject Sprite (string name, GameObject parent, float x, float y, float z, float width, float height, float alpha = 1)
	{
		GameObject go = Make (name, parent, x, y, z);
		go.transform.localScale = new Vector3 (width, height, 1);
		go.AddComponent<SpriteRenderer> ().color = new Color (1, 1, 1, alpha);
		return go;
	}

	// x and y in the viewport, from 0 to 1; the texture's size in pixels, laid out for 1280x720.
	static GameObject Gui (string name, GameObject parent, float x, float y, float width, float height, float alpha = 1)
	{
		// The inset's corner is at 0,0, so the viewport point is the rect's lower-left corner: at
		// 1280x720, x 0.85 and width 128 give a rect from 1088 to 1216, which Game.Click presses
		// at 1152.
		GameObject go = Make (name, parent, x, y, 0);
		GUITexture texture = go.AddComponent<GUITexture> ();
		texture.pixelInset = new Rect (0, 0, width, height);
		texture.color = new Color (1, 1, 1, alpha);
		return go;
	}

	static GameObject Text (string name, GameObject parent, float x, float y)
	{
		GameObject go = Make (name, parent, x, y, 0);
		go.AddComponent<GUIText> ();
		return go;
	}

	/// <summary>
	/// A collider lets Physics.Raycast hit the object; on a GUITexture object the hit is tested
	/// against its screen rect instead of a box.
	/// </summary>
	static GameObject Pressable (GameObject go)
	{
		go.AddComponent<BoxCollider> ();
		return go;
	}

	// Each page's objects stand where the page's out animation sends them.
	static void BuildMenu ()
	{
		GameObject camera = Make ("Main Camera", null, 0, 0, -10);
		// Camera.main and Game.Click find the camera by this tag.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		// Fields are set after AddComponent, yet Awake waits: Engine.Awaken does nothing while a
		// scene is building, so MenuPage's Awake runs once the whole scene exists.
		MenuPage m = camera.AddComponent<MenuPage> ();
		m.menubg = Sprite ("menubg", null, 0, 0, 60, 18, 10);

		m.menuPages = Make ("menuPages", null, 0, 0, 0);
		// At x -15 it is off screen, whose half-width is about 8.89 units, so Game.Click reports
		// the buttons under it as off screen.
		m.menu_bg = Sprite ("menu_bg", m.menuPages, -15, 0, 30, 12, 8);
		Pressable (Sprite ("StoreBtn", m.menu_bg, 0, -3.2f, -20, 2, 0.8f));
		m.title_menu = Sprite ("title_menu", m.menuPages, -19, 3.5f, 20, 6, 1.5f);
		m.title2 = Sprite ("title2", m.menuPages, -19, 2, 20, 4, 1);
		m.left = Gui ("left", m.menuPages, -3, 0, 128, 720).guiTexture;
		m.right = Gui ("right", m.menuPages, 3, 0, 128, 720).guiTexture;
		m.play_menu = Pressable (Sprite ("PlayBtn", m.menuPages, 0, -5, 10, 3, 1));
		m.setting_menu = Pressable (Sprite ("SettingBtn", m.menuPages, -5, -15, 10, 2, 1));
		m.moreGames_menu = Pressable (Sprite ("MoregamesBtn", m.menuPages, 5, -15, 10, 2, 1));

		m.settingPages = Make ("settingPages", null, 0, 0, 0);
		m.setting_bg = Sprite ("setting_bg", m.settingPages, 0, 0, 50, 18, 10);
		m.settingbglogo = Sprite ("settingbglogo", m.settingPages, 20, 1, 45, 8, 5);
		m.setting_logo = Sprite ("setting_logo", m.settingPages, -20, 3, 40, 5, 1.5f);
		m.home_setting = Pressable (Sprite ("Home_setting", m.settingPages, -15, -3, 20, 2, 1));
		m.sound_setting = Sprite ("sound_setting", m.settingPages, 15, -3, 20, 2, 1);

		m.storePages = Make ("storePages", null, 0, 0, 0);
		m.store_bg = Sprite ("store_bg", m.storePages, 0, 0, 50, 18, 10, 0);
		m.downbar_store = Sprite ("downbar_store", m.storePages, 0, -5, 40, 18, 1.2f);
		Pressable (Sprite ("More_store", m.downbar_store, 3, 0.4f, -30, 2, 0.8f));
		m.home_store = Pressable (Sprite ("Home_store", m.storePages, -6, -5, 10, 2, 0.8f));
		m.moreGames_store = Pressable (Sprite ("moreGames_store", m.storePages, 6, -5, 10, 2, 0.8f));
		m.buyBtn1 = Sprite ("buyBtn1", m.storePages, -10, 0.5f, 20, 3, 3);
		m.buyBtn2 = Sprite ("buyBtn2", m.storePages, 0, -10, 20, 3, 3);
		m.buyBtn3 = Sprite ("buyBtn3", m.storePages, 10, 0.5f, 20, 3, 3);

		// The level strip holds two levels a page, 15 apart; each of levels 2-10 stands behind a lock, a
		// collider in front of it whose sprite is that level's AllLevels entry.
		m.selectLevelPages = Make ("selectLevelPages", null, 0, 0, 0);
		m.selectLevel_bg = Sprite ("selectLevel_bg", m.selectLevelPages, 0, 0, 53.19778f, 18, 10, 0);
		m.selecttop = Sprite ("selecttop", m.selectLevelPages, 0, 19.5f, 40, 10, 1, 0);
		m.levels_selectLevel = Make ("levels_selectLevel", m.selectLevelPages, 0, 0, 0);
		m.AllLevels = new GameObject[10];
		for (int n = 1; n <= 10; n++) {
			// Two levels per 15 units: level 1 at -2.5, level 2 at 2.5, level 3 at 12.5, level 10
			// at 62.5.
			GameObject level = Pressable (Sprite ("level" + n, m.levels_selectLevel, 15 * ((n - 1) / 2) + (n % 2 == 1 ? -2.5f : 2.5f), 0.5f, 20, 3, 2, 0));
			if (n > 1) {
				// AllLevels [0] stays null, level 1 having no lock. The lock's box sits at z 19
				// with depth 1, its near face 28.5 from the camera against 29.5 for the level's
				// sprite, so a press hits the lock first.
				m.AllLevels [n - 1] = Sprite ("lock" + n + "sprite", Box ("lock" + n, level, 0, 0, -1, 3, 2, 1), 0, 0, 0, 3, 2, 0);
			}
		}
		m.next_selectLevel = Pressable (Sprite ("Next_Selectlevel", m.selectLevelPages, 10, 0.5f, 10, 1, 1));
		m.prew_selectLevel = Pressable (Sprite ("Prew_Selectlevel", m.selectLevelPages, -10, 0.5f, 10, 1, 1));
		m.home_selectLevel = Pressable (Sprite ("Home_Selectlevel", m.selectLevelPages, -3, -5, 10, 2, 0.8f));
		m.moreGames_selectLevel = Pressable (Sprite ("More_Selectlevel", m.selectLevelPages, 3, -5, 10, 2, 0.8f));

		m.upgradePages = Make ("upgradePages", null, 0, 0, 0);
		m.upgradetitle = Sprite ("upgradetitle", m.upgradePages, 0, 9.806539f, 20, 6, 1);
		m.upg = Sprite ("upg", m.upgradePages, 0, 0, 45, 16, 8, 0);
		m.upgrade_bg = Sprite ("upgrade_bg", m.upgradePages, -24, 0, 50, 18, 10, 0);
		Pressable (Sprite ("StoreBtn_Upgrade", m.upgrade_bg, 3, -2.3f, -40, 2, 0.8f));
		m.trains_upgrade = Sprite ("trains_upgrade", m.upgradePages, 0, -0.5f, 40, 8, 1, 0);
		m.trainobjs = Make ("trainobjs", m.upgradePages, 24, 0, 0);
		for (int n = 1; n <= 5; n++) {
			// Fills train_1 to train_5 by name; lock and cost fields start from 2, as train 1 has
			// none.
			Place (m, "train_" + n, Sprite ("train_" + n, m.trainobjs, 0, 1, 30, 6, 2.5f, 0));
			if (n > 1) {
				// At z 29, each lock stands in front of its train at 30.
				Place (m, "lock" + n + "_train", Sprite ("lock" + n + "_train", m.trainobjs, 0, 1, 29, 2, 2, 0));
				Place (m, "cost" + n + "_train", Sprite ("cost" + n + "_train", m.trainobjs, 0, -0.6f, 29, 2, 0.6f));
			}
		}
		m.buy_upgrade = Pressable (Sprite ("Buy_Upgrade", m.trainobjs, 0, -1.4f, 10, 2, 0.8f));
		m.play_upgrade = Pressable (Sprite ("Play_Upgrade", m.upgradePages, 0, -5, 10, 2, 0.8f));
		m.home_upgrade = Pressable (Sprite ("Home_Upgrade", m.upgradePages, -6, -5, 10, 2, 0.8f));
		m.moreGames_upgrade = Pressable (Sprite ("More_Upgrade", m.upgradePages, 6, -5, 10, 2, 0.8f));
		m.next_upgrade = Pressable (Sprite ("Next_Upgrade", m.upgradePages, 10, 1, 10, 1, 1));
		m.prew_upgrade = Pressable (Sprite ("Prew_Upgrade", m.upgradePages, -10, 1, 10, 1, 1));
		m.moneybg_upgrade = Sprite ("moneybg_upgrade", m.upgradePages, 6, 10, 20, 3, 0.8f);
		// The only object here made by Text; no MenuPage field holds it.
		Text ("Cash", m.upgradePages, 0.85f, 0.93f);
		m.not_enougMoney = Sprite ("not_enougMoney", m.upgradePages, 0, -10, 5, 8, 2);
	}

	// The numbered train fields, set by name as the editor sets them.
	static void Place (MenuPage m, string field, GameObject go)
	{
		// GetField finds public fields only; a name MenuPage lacks gives null, and SetValue then
		// throws a NullReferenceException.
		typeof (MenuPage).GetField (field).SetValue (m, go);
	}

	static void BuildLevel (int n)
	{
		// Starts where Campoint1 stands.
		GameObject camera = Make ("Main Camera", null, 0, 3, -12);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<Intro> ();
		camfollow follow = camera.AddComponent<camfollow> ();
		// Intro enables it when the intro ends.
		follow.enabled = false;
		// camfollow.camview indexes this array, so it must stay between 0 and 5; each entry is an
		// offset from the Playerbody.
		follow.views = new[] {
			new Vector3 (0, 3, -10), new Vector3 (0, 6, -14), new Vector3 (-6, 3, -6),
			new Vector3 (6, 3, -6), new Vector3 (0, 12, -2), new Vector3 (0, 2, 12)
		};
		Make ("Campoint1", null, 0, 3, -12);
		Make ("Campoint2", null, -10, 4, 10);
		Make ("Campoint3", null, 10, 4, 30);
		GameObject train = Box ("Train", null, 0, 0, 0, 2, 2, 6);
		// Game.Enter and Leveltarget find the train by this tag.
		train.tag = "Playerbody";
		train.AddComponent<Camcheck> ();
		string[] tags = { "Camtrigger", "Subwayenter", "Subwayexit", "Nearfinish" };
		for (int i = 0; i < tags.Length; i++) {
			// Each trigger's tag is its name, and they stand 50 apart along z: Camtrigger at 50,
			// Subwayenter at 100, Subwayexit at 150, Nearfinish at 200.
			Box (tags [i], null, 0, 0, 50 * (i + 1), 6, 6, 2).tag = tags [i];
		}
		GameObject target = Box ("Target", null, 0, 0, 300, 6, 6, 2);
		target.tag = "Finish";
		Leveltarget levelTarget = target.AddComponent<Leveltarget> ();
		// Level 3 scores 3000; 60 seconds is 3000 frames of 0.02.
		levelTarget.Levelscore = 1000 * n;
		levelTarget.Timeseconds = 60;

		Gui ("Left", null, 0.02f, 0.03f, 128, 128);
		Gui ("Right", null, 0.15f, 0.03f, 128, 128);
		Gui ("Accel", null, 0.85f, 0.03f, 128, 128);
		Gui ("Basetexture", null, 0, 0, 1280, 180);

		GameObject complete = Make ("Levelcomplete", null, 0, 0, 0);
		Levelcomplete lc = complete.AddComponent<Levelcomplete> ();
		complete.AddComponent<AudioSource> ();
		lc.levelComplet_bg = Gui ("levelComplet_bg", complete, 0, 0, 1280, 720, 0);
		GameObject group = Make ("Levelgroup", complete, 0, 0, 0);
		lc.Levelgroup = group.transform;
		lc.home_btn = Pressable (Gui ("HomeBtn", group, 0.05f, 0.15f, 256, 128));
		lc.retry_btn = Pressable (Gui ("RetryBtn", group, 0.3f, 0.15f, 256, 128));
		lc.nextplay_btn = Pressable (Gui ("NextBtn", group, 0.55f, 0.15f, 256, 128));
		lc.moreGames_btn = Pressable (Gui ("MoreGamesBtn", group, 0.8f, 0.15f, 256, 128));
		// Viewport x 1.2 is past the right edge, off screen until moved.
		Text ("Levelscore", complete, 1.2f, 0.6f);
		Text ("Totalscore", complete, 1.2f, 0.45f);
		// Built while active, then switched off: no Awake ran during building, and Engine.Load
		// awakens only active objects, so Levelcomplete's Awake waits until Leveltarget activates
		// this.
		complete.SetActive (false);
		levelTarget.levelcomplete = complete;

		GameObject fail = Make ("Levelfail", null, 0, 0, 0);
		Levelfail lf = fail.AddComponent<Levelfail> ();
		// A y of -1 puts these below the screen and the title's x of -1 left of it; none is
		// pressable.
		lf.lfhome = Gui ("Home", fail, 0.15f, -1, 256, 128);
		lf.lfretry = Gui ("Restart", fail, 0.4f, -1, 256, 128);
		lf.lfmg = Gui ("Moregames", fail, 0.65f, -1, 256, 128);
		lf.lftitle = Gui ("Levelfailtitle", fail, -1, 0.6f, 512, 128);
		Gui ("Bg", fail, 0, 0, 1280, 720);
		fail.SetActive (false);
		levelTarget.levelfail = fail;
	}
}

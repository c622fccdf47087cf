/*
 * Runs a menu scene made of five panels: main menu, settings, store, level select and train
 * upgrade. Each panel has an In method that activates its root and tweens its pieces onscreen with
 * iTween, and an Out method that snaps them away using near-zero tween times. Awake hides every
 * panel and seeds PlayerPrefs defaults. Start then opens either the main menu or, when the static
 * islevelcomplete is set, the level select. Update raycasts each left click and dispatches on the
 * hit object's name to switch panels, page the level grid, step through or buy trains against the
 * saved Money balance, or load another scene.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour {
	/// <summary>
	/// Panel roots. In methods activate them and Out methods deactivate them, so a panel's child
	/// tweens are only visible while its root is active.
	/// </summary>
	public GameObject menuPages;
	public GameObject settingPages;
	public GameObject storePages;
	public GameObject selectLevelPages;
	public GameObject upgradePages;

	/// <summary>
	/// Background scaled up from zero in Start, independent of the panel roots.
	/// </summary>
	public GameObject menubg;

	public GameObject menu_bg;
	public GameObject title_menu;
	public GameObject play_menu;
	public GameObject setting_menu;
	public GameObject moreGames_menu;
	public GameObject title2;

	public GameObject setting_bg;
	public GameObject home_setting;
	public GameObject sound_setting;
	public GameObject setting_logo;
	public GameObject settingbglogo;
	/// <summary>
	/// Screen-space textures. Start resizes them from the screen width, and MenuPageInAnimation
	/// slides them in.
	/// </summary>
	public GUITexture left;
	public GUITexture right;


	public GameObject store_bg;
	public GameObject downbar_store;
	public GameObject home_store;
	public GameObject moreGames_store;

	/// <summary>
	/// Store buttons. StoreInAnimation slides them in from the left, the bottom and the right;
	/// StoreOutAnimation pushes them back out the same way.
	/// </summary>
	public GameObject buyBtn1;
	public GameObject buyBtn2;
	public GameObject buyBtn3;


	public GameObject selecttop;
	public GameObject selectLevel_bg;
	public GameObject levels_selectLevel;
	public GameObject home_selectLevel;
	public GameObject moreGames_selectLevel;
	/// <summary>
	/// Paging arrows for the level grid. They are hidden by moving them to x = ±10 rather than by
	/// deactivating them, so their colliders stay active offscreen.
	/// </summary>
	public GameObject next_selectLevel;
	public GameObject prew_selectLevel;


	public GameObject upgradetitle;
	public GameObject upg;
	public GameObject upgrade_bg;
	public GameObject trains_upgrade;
	public GameObject play_upgrade;
	public GameObject buy_upgrade;
	public GameObject home_upgrade;
	public GameObject moreGames_upgrade;
	public GameObject next_upgrade;
	public GameObject prew_upgrade;
	public GameObject moneybg_upgrade;
	/// <summary>
	/// Failure banner. A failed purchase moves it to y = 1, and NotEnoughMoney returns it to y =
	/// -10 two seconds later.
	/// </summary>
	public GameObject not_enougMoney;
	
	
	/// <summary>
	/// Container of the train sprites, slid to x = 0 on entering the upgrade panel and to x = 24 on
	/// leaving it.
	/// </summary>
	public GameObject trainobjs;
	/// <summary>
	/// Assigned only in UPInAnimation, so the purchase handlers in Update, which write to it,
	/// require the upgrade panel to have been opened first in this scene.
	/// </summary>
	GameObject Cash;
	/// <summary>
	/// Static, so it survives a scene reload. When true, Start opens level select instead of the
	/// main menu. Every Home handler here clears it before reloading; nothing in this class sets it
	/// to true.
	/// </summary>
	public static bool islevelcomplete;
    /// <summary>
    /// Index of the train on display, from 1 to 5. Awake resets it to 1, and the Next/Prew handlers
    /// keep it inside that range.
    /// </summary>
    public static int Trainnumber;
	/// <summary>
	/// Level picked in the grid (1 to 10). Play_Upgrade turns it into the scene name "LEVEL" +
	/// number.
	/// </summary>
	public static int Levelnumber;
	
	/// <summary>
	/// Train sprites. TrainsVisibles fades all of them out, and each selection handler then fades
	/// in exactly one train or lock.
	/// </summary>
	public GameObject train_1;
	public GameObject train_2;
	public GameObject train_3;
	public GameObject train_4;
	public GameObject train_5;
	
	/// <summary>
	/// Lock overlays exist only for trains 2 to 5. Train 1 has none because Initiateplayerpref
	/// seeds it as unlocked.
	/// </summary>
	public GameObject lock2_train;
	public GameObject lock3_train;
	public GameObject lock4_train;
	public GameObject lock5_train;
	
	/// <summary>
	/// Price labels, shown only while the matching locked train is on display.
	/// </summary>
	public GameObject cost2_train;
	public GameObject cost3_train;
	public GameObject cost4_train;
	public GameObject cost5_train;
	/// <summary>
	/// SLInAnimation reads indexes 1 through 9 only; index 0 is never touched there.
	/// </summary>
	public GameObject [] AllLevels;
	
	/// <summary>
	/// Current page of the level grid, from 0 to 4. Each page shifts the grid 15 units left; for
	/// example, count 2 puts levels_selectLevel at x = -30.
	/// </summary>
	int count;
	void Awake ()
	{
		// Every panel is first snapped offscreen or deactivated, so Start can bring in exactly
		// one. Initiateplayerpref runs last because it hides lock objects that must exist in their
		// final state.
		MenuPageOutAnimation ();
		SettingOutAnimation ();
		StoreOutAnimation ();
		SLOutAnimation ();
		UPOutAnimation ();
		// Each load of this scene starts the upgrade browser at the first train.
		Trainnumber = 1;
		Initiateplayerpref ();
		// The ad manager may be absent in this scene, so the call is guarded here, as are the
		// more-games handlers in Update.
		if (PromiseAdsManager.Instance) {
			PromiseAdsManager.Instance.ShowAd (GameState.MENU);
		}
	} 
	void Start ()
	{
		// The tiny delay still routes the scale through iTween's timed start rather than applying
		// it on this frame.
		iTween.ScaleFrom (menubg.gameObject, iTween.Hash ("x", 0f, "y", 0, "time", 0.9f, "delay", 0.00001f));
		// The texture's current inset size and a 1280×720 reference are passed to Guitexscale. The
		// new inset's width and height are Screen.width divided by its static ydashval and zval,
		// read after each call.
		Guitexscale.buttoncalculations (left.pixelInset.width, left.pixelInset.height, 1280f, 720f);
		// Start left one screen width to the right and right one screen width to the left;
		// MenuPageInAnimation then moves their GameObjects into place.
		left.pixelInset=new Rect (Screen.width, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		Guitexscale.buttoncalculations (right.pixelInset.width, right.pixelInset.height, 1280f, 720f);
		right.pixelInset=new Rect (-Screen.width, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
		// A returning player (flag set) skips the main menu and lands directly on level select.
		if (islevelcomplete == false) {
			MenuPageInAnimation ();
		} else {
			SLInAnimation ();
		}
	}
	void MenuPageInAnimation ()
	{
		menuPages.SetActive (true);
		// Delays rise from 0.5 s to 1.4 s so the pieces arrive one after another, with the three
		// buttons last.
		iTween.MoveTo (menu_bg.gameObject, iTween.Hash ("x", 0.5f, "time", 1, "delay", 0.5f));
		iTween.MoveTo (title_menu.gameObject, iTween.Hash ("x", 0.043f, "time", 0.8, "delay", 0.7f));
		iTween.MoveTo (title2.gameObject, iTween.Hash ("x", -0.45f, "time", 1, "delay", 0.7f));
		iTween.MoveTo (left.gameObject, iTween.Hash ("x", -0.999f, "time", 0.5f, "delay", 0.6f));
		iTween.MoveTo (right.gameObject, iTween.Hash ("x", 1.946f, "time", 0.5f, "delay", 0.7f));
		iTween.MoveTo (play_menu.gameObject, iTween.Hash ("y", -1.9f, "time", 1f, "delay", 1f, "easetype", "easeOutExpo"));
		iTween.MoveTo (setting_menu.gameObject, iTween.Hash ("y", -1.9f, "time", 1f, "delay", 1.2f, "easetype", "easeOutExpo"));
		iTween.MoveTo (moreGames_menu.gameObject, iTween.Hash ("y", -1.9f, "time", 1f, "delay", 1.4f, "easetype", "easeOutExpo"));
	}
	void MenuPageOutAnimation ()
	{
		// Times of 0.0001 s or less make these moves effectively instant. menuPages itself stays
		// active, so hiding relies on position alone.
		iTween.MoveTo (menu_bg.gameObject, iTween.Hash ("x", -15f, "time", 0.000001f));
		iTween.MoveTo (title_menu.gameObject, iTween.Hash ("x", -19, "time", 0.0001f));
		iTween.MoveTo (title2.gameObject, iTween.Hash ("x", -19, "time", 0.0001f));
		iTween.MoveTo (left.gameObject, iTween.Hash ("x", -3f, "time", 0.00001f));
		iTween.MoveTo (right.gameObject, iTween.Hash ("x", 3f, "time", 0.00001f));
		iTween.MoveTo (play_menu.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
		iTween.MoveTo (setting_menu.gameObject, iTween.Hash ("y", -15f, "time", 0.0001f));
		iTween.MoveTo (moreGames_menu.gameObject, iTween.Hash ("y", -15f, "time", 0.0001f));
	}
	void SettingInAnimation ()
	{
		// The logo objects must be reactivated here because SettingOutAnimation disables them.
		settingPages.SetActive (true);
		settingbglogo.SetActive (true);
		setting_logo.SetActive (true);
		iTween.MoveTo (settingbglogo.gameObject, iTween.Hash ("x", 0f, "time", 1, "delay", 0.3f));
		iTween.MoveTo (setting_logo.gameObject, iTween.Hash ("x", 0f, "time", 1, "delay", 1.0f));
		iTween.MoveTo (home_setting.gameObject, iTween.Hash ("x", -3.85f, "time", 1f, "delay", 1f, "easetype", "easeOutExpo"));
		iTween.MoveTo (sound_setting.gameObject, iTween.Hash ("x", 3.85f, "z", 48f, "time", 1f, "delay", 1f, "easetype", "easeOutExpo"));
	}
	void SettingOutAnimation ()
	{
		// The logos are disabled immediately, so their one-second slide away is not seen.
		settingbglogo.SetActive (false);
		setting_logo.SetActive (false);
		iTween.MoveTo (settingbglogo.gameObject, iTween.Hash ("x", 20f, "time", 1, "delay", 0.3f));
		iTween.MoveTo (setting_logo.gameObject, iTween.Hash ("x", -20f, "time", 1, "delay", 1.0f));
		iTween.MoveTo (home_setting.gameObject, iTween.Hash ("x", -15f, "z", 20f, "time", 0.0001f));
		iTween.MoveTo (sound_setting.gameObject, iTween.Hash ("x", 15f, "z", 20f, "time", 0.0001f));
		// Invoke finds the method by its string name, so renaming settingPagesfalse would silently
		// stop the root from being deactivated.
		Invoke ("settingPagesfalse", 0.1f);
	}
	void settingPagesfalse ()
	{
		settingPages.SetActive (false);
	}
	void StoreInAnimation ()
	{
		// The background fades in at 0.5 s, the down bar at 1 s, the buy buttons from 1.2 s to 1.6
		// s, and the home and more-games buttons at 1.8 s and 2 s.
		storePages.SetActive (true);
		
		iTween.FadeTo (store_bg.gameObject, iTween.Hash ("alpha", 1f, "time", 1, "delay", 0.5f));
		iTween.MoveTo (downbar_store.gameObject, iTween.Hash ("y", -2.63f, "time", 1, "delay", 1f));
		iTween.MoveTo (home_store.gameObject, iTween.Hash ("y", -2.25f, "time", 1f, "delay", 1.8f, "easetype", "easeOutExpo"));
		iTween.MoveTo (moreGames_store.gameObject, iTween.Hash ("y", -2.25f, "time", 1f, "delay", 2f, "easetype", "easeOutExpo"));
	
		iTween.MoveTo (buyBtn1.gameObject, iTween.Hash ("x", -4.5f, "time", 1f, "delay", 1.2f, "easetype", "easeOutExpo"));
		iTween.MoveTo (buyBtn2.gameObject, iTween.Hash ("y", -0.8f, "time", 1f, "delay", 1.4f, "easetype", "easeOutExpo"));
		iTween.MoveTo (buyBtn3.gameObject, iTween.Hash ("x", 4.3f, "time", 1f, "delay", 1.6f, "easetype", "easeOutExpo"));
	}
	void StoreOutAnimation ()
	{
		// The root is deactivated before the reset tweens are queued, so the store disappears at
		// once.
		storePages.SetActive (false);

		iTween.FadeTo (store_bg.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		iTween.MoveTo (downbar_store.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
		iTween.MoveTo (home_store.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
		iTween.MoveTo (moreGames_store.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
	
		iTween.MoveTo (buyBtn1.gameObject, iTween.Hash ("x", -10f, "time", 0.0001f));
		iTween.MoveTo (buyBtn2.gameObject, iTween.Hash ("y", -10f, "time", 0.0001f));
		iTween.MoveTo (buyBtn3.gameObject, iTween.Hash ("x", 10f, "time", 0.0001f));
	}
	void SLInAnimation ()
	{
		selectLevelPages.SetActive (true);
		// The background is pushed to depth 49.9 while fading in; SLOutAnimation sends it back to
		// 53.19778.
		iTween.MoveTo (selectLevel_bg.gameObject, iTween.Hash ("z", 49.9f, "time", 1, "delay", 0.5f));
		iTween.FadeTo (selectLevel_bg.gameObject, iTween.Hash ("alpha", 1f, "time", 1, "delay", 0.5f));
		
		iTween.MoveTo (selecttop.gameObject, iTween.Hash ("y", 4.5f, "time", 1, "delay", 0.5f));
		iTween.FadeTo (selecttop.gameObject, iTween.Hash ("alpha", 1f, "time", 1, "delay", 0.5f));
		
		iTween.FadeTo (levels_selectLevel.gameObject, iTween.Hash ("alpha", 1f, "time", 1, "delay", 0.5f));
		iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", 0f, "time", 1, "delay", 0.5f));
		
		// Only the next arrow is brought in. The previous arrow stays offscreen until the Next
		// handler moves the grid to page 1.
		iTween.MoveTo (next_selectLevel.gameObject, iTween.Hash ("x", 5.245462f, "time", 1f, "delay", 1f, "easetype", "easeOutExpo"));
		
		iTween.MoveTo (home_selectLevel.gameObject, iTween.Hash ("y", -2.25f, "time", 1f, "delay", 1.2f, "easetype", "easeOutExpo"));
		iTween.MoveTo (moreGames_selectLevel.gameObject, iTween.Hash ("y", -2.25f, "time", 1f, "delay", 1.4f, "easetype", "easeOutExpo"));

		// Entries below the saved LevelsUnlocked count get their sprite and their parent's
		// collider switched off; the rest are switched on. For example, with LevelsUnlocked = 3,
		// entries 1 and 2 are turned off and entries 3 to 9 are turned on.
		for (int i=1; i<10; i++) {

			if (i < PlayerPrefs.GetInt (gameEnum.LevelsUnlocked)) {
				print ("falos ...");
				AllLevels [i].GetComponent<SpriteRenderer> ().enabled = false;
				// The collider sits on the parent object, not on the entry itself.
				AllLevels [i].transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
			} else {
				print ("truee ...");
				AllLevels [i].GetComponent<SpriteRenderer> ().enabled = true;
				AllLevels [i].transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = true;
			}
		}
	}
	void SLOutAnimation ()
	{
		selectLevelPages.SetActive (false);

		// The grid's x position is not reset here; only its alpha is zeroed.
		iTween.MoveTo (selectLevel_bg.gameObject, iTween.Hash ("z", 53.19778f, "time", 1, "delay", 0.3f));
		iTween.FadeTo(selectLevel_bg.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		
		iTween.MoveTo (selecttop.gameObject, iTween.Hash ("y", 19.5f, "time", 1, "delay", 0.5f));
		iTween.FadeTo (selecttop.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		
		iTween.FadeTo (levels_selectLevel.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));

		iTween.MoveTo (home_selectLevel.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
		iTween.MoveTo (moreGames_selectLevel.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
		
		iTween.MoveTo (next_selectLevel.gameObject, iTween.Hash ("x", 10f, "time", 0.0001f));
		iTween.MoveTo (prew_selectLevel.gameObject, iTween.Hash ("x", -10f, "time", 0.0001f));
	}
	void UPInAnimation ()
	{
		upgradePages.SetActive (true);
		// The previous button is deactivated on entry. The Next handler reactivates it when
		// Trainnumber reaches 2.
		prew_upgrade.SetActive (false);
		iTween.MoveTo (upgrade_bg.gameObject, iTween.Hash ("x", -0.04f, "time", 1, "delay", 0.3f));
		iTween.FadeTo (upg.gameObject, iTween.Hash ("alpha", 1f, "time", 1, "delay", 0.4f));
		iTween.FadeTo (upgrade_bg.gameObject, iTween.Hash ("alpha", 1f, "time", 1, "delay", 0.5f));
		iTween.MoveTo (trainobjs.gameObject, iTween.Hash ("x", 0f, "time", 1, "delay", 0.1f));
	
		iTween.FadeTo (trains_upgrade.gameObject, iTween.Hash ("alpha", 1f, "time", 1, "delay", 0.5f));
	
		iTween.MoveTo (upgradetitle.gameObject, iTween.Hash ("y", 3.6f, "time", 1f, "delay", 1.2f, "easetype", "easeOutExpo"));
		iTween.MoveTo (home_upgrade.gameObject, iTween.Hash ("y", -2.3f, "time", 1f, "delay", 1.2f, "easetype", "easeOutExpo"));
		iTween.MoveTo (play_upgrade.gameObject, iTween.Hash ("y", -2.3f, "time", 1f, "delay", 1.3f, "easetype", "easeOutExpo"));
		iTween.MoveTo (moreGames_upgrade.gameObject, iTween.Hash ("y", -2.3f, "time", 1f, "delay", 1.4f, "easetype", "easeOutExpo"));
		iTween.MoveTo (moneybg_upgrade.gameObject, iTween.Hash ("y", 4.28f, "time", 1f, "delay", 1.0f, "easetype", "easeOutExpo"));
		iTween.MoveTo (next_upgrade.gameObject, iTween.Hash ("x", 5.3f, "time", 1f, "delay", 1f, "easetype", "easeOutExpo"));
		iTween.MoveTo (prew_upgrade.gameObject, iTween.Hash ("x", -5.3f, "time", 0.1f, "delay", 0.01f, "easetype", "easeOutExpo"));
		// GameObject.Find returns only active objects, so an object named "Cash" must be active
		// when this runs.
		Cash = GameObject.Find ("Cash");
		
		// Font size scales with screen width using integer division; for example, 1280 / 37 gives
		// 34.
		Cash.guiText.fontSize = Screen.width / 37;
		Cash.guiText.text = "" + PlayerPrefs.GetInt (gameEnum.Money);
		// Runs after the fades above are queued, and leaves every train and lock at zero alpha
		// with the buy button off.
		TrainsVisibles ();
	}
	/// <summary>
	/// Only reactivates the first train sprite.
	/// </summary>
	void TrainsUpgrade ()
	{
		train_1.SetActive (true);
	}
	void UPOutAnimation ()
	{
		upgradePages.SetActive (false);
		// Resets the train, lock, price and buy-button state before the panel's pieces are moved
		// away.
		TrainsVisibles ();
		iTween.MoveTo (upgrade_bg.gameObject, iTween.Hash ("x", -24f, "time", 1, "delay", 0.3f));
		iTween.MoveTo (trainobjs.gameObject, iTween.Hash ("x", 24f, "time", 1, "delay", 0.1f));

		iTween.FadeTo (upg.gameObject, iTween.Hash ("alpha", 0f, "time", 0.00001));
		iTween.FadeTo (upgrade_bg.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
	
		iTween.FadeTo (trains_upgrade.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
	
		iTween.MoveTo (upgradetitle.gameObject, iTween.Hash ("y", 9.806539f, "time", 1f, "delay", 1.2f, "easetype", "easeOutExpo"));
		iTween.MoveTo (home_upgrade.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
		iTween.MoveTo (play_upgrade.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
		iTween.MoveTo (moreGames_upgrade.gameObject, iTween.Hash ("y", -5f, "time", 0.0001f));
		
		iTween.MoveTo (moneybg_upgrade.gameObject, iTween.Hash ("y", 10f, "time", 0.0001f));
		iTween.MoveTo (next_upgrade.gameObject, iTween.Hash ("x", 10f, "time", 0.0001f));
		iTween.MoveTo (prew_upgrade.gameObject, iTween.Hash ("x", -10f, "time", 0.0001f));
		// Also parks the failure banner, in case it is still onscreen from a failed purchase.
		iTween.MoveTo (not_enougMoney.gameObject, iTween.Hash ("y", -10f, "time", 0.0001f));
	}
	// object visiblity settings
	void TrainsVisibles ()
	{
		iTween.FadeTo (train_1.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		iTween.FadeTo (train_2.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		iTween.FadeTo (train_3.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		iTween.FadeTo (train_4.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		iTween.FadeTo (train_5.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		
		iTween.FadeTo (lock2_train.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		iTween.FadeTo (lock3_train.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		iTween.FadeTo (lock4_train.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		iTween.FadeTo (lock5_train.gameObject, iTween.Hash ("alpha", 0, "time", 0.0001f));
		cost2_train.SetActive (false);
		cost3_train.SetActive (false);
		cost4_train.SetActive (false);
		cost5_train.SetActive (false);
		buy_upgrade.SetActive (false);
	}

	/// <summary>
	/// Writes a default only when a key is missing, so saved progress is never overwritten. Unlock
	/// flags are the strings "true" and "false", compared by exact text elsewhere.
	/// </summary>
	void Initiateplayerpref ()
	{
		if (!PlayerPrefs.HasKey (gameEnum.LevelsUnlocked)) {
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 1);
		}
		if (!PlayerPrefs.HasKey (gameEnum.Train1unlocked)) {
			PlayerPrefs.SetString (gameEnum.Train1unlocked, "true");
		} 
		if (!PlayerPrefs.HasKey (gameEnum.Train2unlocked)) {
			PlayerPrefs.SetString (gameEnum.Train2unlocked, "false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Train3unlocked)) {
			PlayerPrefs.SetString (gameEnum.Train3unlocked, "false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Train4unlocked)) {
			PlayerPrefs.SetString (gameEnum.Train4unlocked, "false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Train5unlocked)) {
			PlayerPrefs.SetString (gameEnum.Train5unlocked, "false");
		}
		if (!PlayerPrefs.HasKey (gameEnum.Money)) {
			PlayerPrefs.SetString (gameEnum.Money, "0");
		}
		
		
		
		// Deactivates the lock of each train already bought. Each of these branches also turns the
		// buy button off.
		if (PlayerPrefs.GetString (gameEnum.Train2unlocked) == "true") {
			lock2_train.SetActive (false);
			buy_upgrade.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.Train3unlocked) == "true") {
			lock3_train.SetActive (false);
			buy_upgrade.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.Train4unlocked) == "true") {
			lock4_train.SetActive (false);
			buy_upgrade.SetActive (false);
		}
		if (PlayerPrefs.GetString (gameEnum.Train5unlocked) == "true") {
			lock5_train.SetActive (false);
			buy_upgrade.SetActive (false);
		}
		print (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}
	/// <summary>
	/// Scheduled by name two seconds after a failed purchase; it slides the banner back down to y =
	/// -10.
	/// </summary>
	void NotEnoughMoney ()
	{
		iTween.MoveTo (not_enougMoney.gameObject, iTween.Hash ("y", -10f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
	}
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 10000)) {
				if (hit.collider.gameObject.name == "PlayBtn") {
					MenuPageOutAnimation ();
					// The level select appears half a second after the menu snaps away.
					Invoke ("SLInAnimation", 0.5f);
				}
				if (hit.collider.gameObject.name == "StoreBtn") {
					MenuPageOutAnimation ();
					StoreInAnimation ();
				}
				if (hit.collider.gameObject.name == "SettingBtn") {
					MenuPageOutAnimation ();
					Invoke ("SettingInAnimation", 0.5f);
				}
				
				
				// The Home buttons reload the whole scene rather than reversing tweens. With
				// islevelcomplete cleared, Start reopens the main menu, and Awake resets
				// Trainnumber.
				if (hit.collider.gameObject.name == "Home_store") {
					islevelcomplete = false;
					Application.LoadLevel ("MenuPage");
				}
				
				if (hit.collider.gameObject.name == "Home_setting") {
					// Settings return without a reload: the settings panel hides now and the menu
					// slides back in after 0.7 s.
					Invoke ("MenuPageInAnimation", 0.7f);
					SettingOutAnimation ();
				}
				
				if (hit.collider.gameObject.name == "Home_Selectlevel") {
					islevelcomplete = false;
					Application.LoadLevel ("MenuPage");
				}
				
				
				if (hit.collider.gameObject.name == "MoregamesBtn") {
					print ("more games...........");
					// The ad manager may be absent, so every more-games handler checks Instance
					// first.
					if (PromiseAdsManager.Instance)
						PromiseAdsManager.Instance.ShowMoreGamesNew ();
				}
				
				if (hit.collider.gameObject.name == "More_store") {
					print ("more games...........");
					if (PromiseAdsManager.Instance)
						PromiseAdsManager.Instance.ShowMoreGamesNew ();
				}
				
				if (hit.collider.gameObject.name == "More_Selectlevel") {
					print ("more games...........");
					if (PromiseAdsManager.Instance)
						PromiseAdsManager.Instance.ShowMoreGamesNew ();
				}
				
				// Tries "level1" through "level10" and accepts a level only if its number is at
				// most LevelsUnlocked. For example, with LevelsUnlocked = 4, clicking "level4"
				// sets Levelnumber to 4 and opens the upgrade panel, while "level5" is ignored.
				// Names are matched exactly, so "level10" never matches i = 1.
				for (int i=1; i<=10; i++) {
					if (hit.collider.gameObject.name == "level" + i && i <= PlayerPrefs.GetInt (gameEnum.LevelsUnlocked)) {
						
						Levelnumber = i;
						Debug.Log ("Call Ad Here");
						print ("levels............" + Levelnumber);
						SLOutAnimation ();
						UPInAnimation ();
					}		
				}
				
				
				if (hit.collider.gameObject.name == "Next_Selectlevel") {
					// Each step adds a page and moves the grid a further 15 units left. Page 1
					// brings in the previous arrow, and page 4 parks the next arrow offscreen so
					// count cannot pass 4 by clicking.
					count++;
					if (count == 1) {
						iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", -15f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
						iTween.MoveTo (prew_selectLevel.gameObject, iTween.Hash ("x", -5.261381f, "time", 0.0001f));
					}
					
					if (count == 2) {
						iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", -30f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
					}
					
					if (count == 3) {
						iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", -45f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
					}
					
					if (count == 4) {
						iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", -60f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
						iTween.MoveTo (next_selectLevel.gameObject, iTween.Hash ("x", 10f, "time", 0.0001f));
					}
				}
				
				
				if (hit.collider.gameObject.name == "Prew_Selectlevel") {
					// Mirrors Next. Returning to page 3 brings the next arrow back, and page 0
					// parks the previous arrow offscreen.
					count--;
					if (count == 3) {
						iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", -45f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
						iTween.MoveTo (next_selectLevel.gameObject, iTween.Hash ("x", 5.245462f, "time", 0.0001f));
					}
					
					if (count == 2) {
						iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", -30f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
					}
					
					if (count == 1) {
						iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", -15f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
					}
					
					if (count == 0) {
						iTween.MoveTo (levels_selectLevel.gameObject, iTween.Hash ("x", 0f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
						iTween.MoveTo (prew_selectLevel.gameObject, iTween.Hash ("x", -10f, "time", 0.0001f));
					}
				}
				
				
				if (hit.collider.gameObject.name == "Play_Upgrade") {
					// The target scene name is handed to loading through its static field before
					// the Loading scene is opened. For example, Levelnumber 7 gives "LEVEL7".
					loading.levelname = "LEVEL" + Levelnumber;
					Application.LoadLevel ("Loading");
				}
				
				if (hit.collider.gameObject.name == "Home_Upgrade") {
					islevelcomplete = false;
					Application.LoadLevel ("MenuPage");
				}
				
				if (hit.collider.gameObject.name == "More_Upgrade") {
					if (PromiseAdsManager.Instance)
						PromiseAdsManager.Instance.ShowMoreGamesNew ();
					print ("more games");
				}
				if (hit.collider.gameObject.name == "moreGames_store") {
					if (PromiseAdsManager.Instance)
						PromiseAdsManager.Instance.ShowMoreGamesNew ();
					print ("more games in store");
				}
				
				if (hit.collider.gameObject.name == "StoreBtn_Upgrade") {
					// Switches straight to the store without going back through the main menu.
					UPOutAnimation ();
					StoreInAnimation ();
				}
				
				// buy trains...........................
				if (hit.collider.gameObject.name == "Buy_Upgrade") {
					// Trains 2 to 5 cost 25000, 50000, 75000 and 100000. A purchase needs a
					// balance at least equal to the price and a flag not already "true". It then
					// deducts the price, stores the flag, refreshes the Cash text and shows the
					// train with its play button. For example, 30000 spent on train 2 leaves 5000.
					// Trainnumber 1 has no branch, so nothing happens for it.
					if (Trainnumber == 2) {
						if (PlayerPrefs.GetInt (gameEnum.Money) >= 25000 && PlayerPrefs.GetString (gameEnum.Train2unlocked) != "true") {
							PlayerPrefs.SetInt (gameEnum.Money, PlayerPrefs.GetInt (gameEnum.Money) - 25000);
							PlayerPrefs.SetString (gameEnum.Train2unlocked, "true");
							Cash.guiText.text = "" + PlayerPrefs.GetInt (gameEnum.Money);
							TrainsVisibles ();
							iTween.FadeTo (train_2.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (true);
						
						} else {
							// Both failure cases, a short balance or a train already owned, show
							// the same banner and schedule its return.
							iTween.MoveTo (not_enougMoney.gameObject, iTween.Hash ("y", 1f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
							Invoke ("NotEnoughMoney", 2.0f);
						}
					}
				
				
					if (Trainnumber == 3) {
						if (PlayerPrefs.GetInt (gameEnum.Money) >= 50000 && PlayerPrefs.GetString (gameEnum.Train3unlocked) != "true") {
							PlayerPrefs.SetInt (gameEnum.Money, PlayerPrefs.GetInt (gameEnum.Money) - 50000);
							PlayerPrefs.SetString (gameEnum.Train3unlocked, "true");
							Cash.guiText.text = "" + PlayerPrefs.GetInt (gameEnum.Money);
							TrainsVisibles ();
							iTween.FadeTo (train_3.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (true);
						
						} else {
							iTween.MoveTo (not_enougMoney.gameObject, iTween.Hash ("y", 1f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
							Invoke ("NotEnoughMoney", 2.0f);
						}
					}
				
				
					if (Trainnumber == 4) {
						if (PlayerPrefs.GetInt (gameEnum.Money) >= 75000 && PlayerPrefs.GetString (gameEnum.Train4unlocked) != "true") {
							PlayerPrefs.SetInt (gameEnum.Money, PlayerPrefs.GetInt (gameEnum.Money) - 75000);
							PlayerPrefs.SetString (gameEnum.Train4unlocked, "true");
							Cash.guiText.text = "" + PlayerPrefs.GetInt (gameEnum.Money);
							TrainsVisibles ();
							iTween.FadeTo (train_4.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (true);
					
						} else {
							iTween.MoveTo (not_enougMoney.gameObject, iTween.Hash ("y", 1f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
							Invoke ("NotEnoughMoney", 2.0f);
						}
					}
					
					
					if (Trainnumber == 5) {
						if (PlayerPrefs.GetInt (gameEnum.Money) >= 100000 && PlayerPrefs.GetString (gameEnum.Train5unlocked) != "true") {
							PlayerPrefs.SetInt (gameEnum.Money, PlayerPrefs.GetInt (gameEnum.Money) - 100000);
							PlayerPrefs.SetString (gameEnum.Train5unlocked, "true");
							Cash.guiText.text = "" + PlayerPrefs.GetInt (gameEnum.Money);	
							TrainsVisibles ();
							iTween.FadeTo (train_5.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (true);	
							
						} else {
							iTween.MoveTo (not_enougMoney.gameObject, iTween.Hash ("y", 1f, "time", 1f, "delay", 0.1f, "easetype", "easeOutExpo"));
							Invoke ("NotEnoughMoney", 2.0f);
						}
					}
				}
		
			
				// Steps forward only below 5. A train whose flag is exactly "false" shows its
				// lock, price and buy button with play hidden; any other flag value shows the
				// train itself with play enabled.
				if (hit.collider.gameObject.name == "Next_Upgrade" && Trainnumber < 5) {
					Trainnumber = Trainnumber + 1;
					print (Trainnumber + "  ............");
					if (Trainnumber == 2) {
						// Reaching the second train is the first point where stepping back is
						// possible, so the previous button is reactivated here.
						prew_upgrade.SetActive (true);	
						print ("train.....2==" + PlayerPrefs.GetString (gameEnum.Train2unlocked));
						
						if ((PlayerPrefs.GetString (gameEnum.Train2unlocked) == "false" )) {
							print ("train two unlock.....");
						
							TrainsVisibles ();
							iTween.FadeTo (lock2_train.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							lock2_train.SetActive (true);
							play_upgrade.SetActive (false);
							buy_upgrade.SetActive (true);
							cost2_train.SetActive (true);
								
						} else {
							TrainsVisibles ();
							iTween.FadeTo (train_2.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));	
							play_upgrade.SetActive (true);						
									
						}
					}
					
					if (Trainnumber == 3) {
						if ((PlayerPrefs.GetString (gameEnum.Train3unlocked) == "false" )) {
							TrainsVisibles ();
							iTween.FadeTo (lock3_train.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (false);
							buy_upgrade.SetActive (true);
							cost3_train.SetActive (true);
							
						} else {
							TrainsVisibles ();
							iTween.FadeTo (train_3.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));	
							play_upgrade.SetActive (true);	
						}
					}
					
					if (Trainnumber == 4) {
						if ((PlayerPrefs.GetString (gameEnum.Train4unlocked) == "false" )) {
							next_upgrade.SetActive (true);
							TrainsVisibles ();
							iTween.FadeTo (lock4_train.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));	
							play_upgrade.SetActive (false);
							buy_upgrade.SetActive (true);
							cost4_train.SetActive (true);
						} else {
							TrainsVisibles ();
							iTween.FadeTo (train_4.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));	
							play_upgrade.SetActive (true);
						}
					}
					
					
					if (Trainnumber == 5) {
						if ((PlayerPrefs.GetString (gameEnum.Train5unlocked) == "false" )) {
							// At the last train the next button is deactivated only when that
							// train is still locked.
							next_upgrade.SetActive (false);
							TrainsVisibles ();
							iTween.FadeTo (lock5_train.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (false);
							buy_upgrade.SetActive (true);
							cost5_train.SetActive (true);
						} else {
							TrainsVisibles ();
							iTween.FadeTo (train_5.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));	
							play_upgrade.SetActive (true);
						}
					}
				}
			
			
				// Steps back only above 1, so there is no branch for 5. Train 1 has no lock, so it
				// always shows with play enabled.
				if (hit.collider.gameObject.name == "Prew_Upgrade" && Trainnumber > 1) {
					Trainnumber = Trainnumber - 1;
					print (Trainnumber + "  :............");
				
					if (Trainnumber == 1) {
						prew_upgrade.SetActive (false);
						TrainsVisibles ();
						iTween.FadeTo (train_1.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
						play_upgrade.SetActive (true);
					}
					if (Trainnumber == 2) {
						print ("train.....2");
						if ((PlayerPrefs.GetString (gameEnum.Train2unlocked) == "false" )) {
							print ("train two unlock.....");
							TrainsVisibles ();
							iTween.FadeTo (lock2_train.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (false);
							buy_upgrade.SetActive (true);
							cost2_train.SetActive (true);
						} else {
							TrainsVisibles ();
							iTween.FadeTo (train_2.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));	
							play_upgrade.SetActive (true);	
						}
					}
					if (Trainnumber == 3) {
						if ((PlayerPrefs.GetString (gameEnum.Train3unlocked) == "false" )) {
							TrainsVisibles ();
							iTween.FadeTo (lock3_train.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (false);
							buy_upgrade.SetActive (true);
							cost3_train.SetActive (true);
						} else {
							TrainsVisibles ();
							iTween.FadeTo (train_3.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));	
							play_upgrade.SetActive (true);	
						}
					}
					if (Trainnumber == 4) {
						if ((PlayerPrefs.GetString (gameEnum.Train4unlocked) == "false" )) {
							// Stepping back onto train 4 reactivates the next button in both
							// branches, because it may have been turned off at train 5.
							next_upgrade.SetActive (true);
							TrainsVisibles ();
							iTween.FadeTo (lock4_train.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));
							play_upgrade.SetActive (false);
							buy_upgrade.SetActive (true);
							cost4_train.SetActive (true);
						} else {
							next_upgrade.SetActive (true);
							TrainsVisibles ();
							iTween.FadeTo (train_4.gameObject, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.1f));	
							play_upgrade.SetActive (true);	
						}
					}
				}
			}
		}
	}
}

/*
 * Starts the menu scene with Game.Start and walks its pages through the Player helpers: the
 * opening animation, settings, store, level select with its sliding strip of pages, and the train
 * page with browsing and buying. Most clicks come after a wait of about two seconds, so the
 * sliding buttons have arrived and the asserted positions are the ones their tweens end at. Counts
 * of printed lines stand for ads asked for and scenes loaded.
 */
using UnityEngine;
using Xunit;

// One test a job of the main menu scene.
public class MenuTests : Player
{
	[Fact]
	public void MenuOpensWithSaveDefaultsAdAndScaledSides ()
	{
		Game.Start ();
		// Defaults on a first start: one level open, train 1 unlocked, train 5 locked, no money.
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.Train1unlocked));
		Assert.Equal ("false", PlayerPrefs.GetString (gameEnum.Train5unlocked));
		Assert.Equal ("0", PlayerPrefs.GetString (gameEnum.Money));
		Assert.Equal (1, Printed ("Ad requested: MENU"));
		Assert.False (Get ("selectLevelPages").activeSelf);
		Assert.False (Get ("upgradePages").activeSelf);
		Game.Wait (2.1f);
		Assert.Equal (new Rect (1280, 0, 128, 720), Get ("left").guiTexture.pixelInset);
		Assert.Equal (-1.9, At ("PlayBtn").y, 3);
		Assert.Equal (0.5, At ("menu_bg").x, 3);
		Assert.False (Get ("settingPages").activeSelf);
	}

	[Fact]
	public void SettingsComeInAndGoBack ()
	{
		Game.Start ();
		Game.Wait (2.1f);
		Game.Click ("SettingBtn");
		// 0.4 s after the click the page is not yet shown; by 2.6 s its Home button has reached x
		// = -3.85.
		Game.Wait (0.4f);
		Assert.False (Get ("settingPages").activeSelf);
		Game.Wait (2.2f);
		Assert.Equal (-3.85, At ("Home_setting").x, 3);
		Game.Click ("Home_setting");
		Game.Wait (0.2f);
		Assert.False (Get ("settingPages").activeSelf);
		Game.Wait (2.6f);
		Assert.Equal (-1.9, At ("PlayBtn").y, 3);
	}

	[Fact]
	public void StoreOpensFromMenuAndTrainPageAndHomeReloadsTheMenu ()
	{
		Game.Start ();
		Game.Wait (2.1f);
		Game.Click ("StoreBtn");
		Game.Wait (2.9f);
		Assert.True (Get ("storePages").activeSelf);
		Assert.Equal (1, Alpha ("store_bg"), 3);
		Game.Click ("Home_store");
		// Home_store reloads the menu scene, so it has now loaded twice.
		Assert.Equal (2, Printed ("Loaded scene MenuPage"));
		Game.Wait (2.1f);
		Assert.False (Get ("storePages").activeSelf);
		ToTrainPage ();
		Game.Click ("StoreBtn_Upgrade");
		Assert.False (Get ("upgradePages").activeSelf);
		Assert.True (Get ("storePages").activeSelf);
	}

	[Fact]
	public void LevelSelectShowsLocksPagesTheStripAndGoesHome ()
	{
		Game.Start ();
		ToLevelSelect ();
		Assert.False (Get ("upgradePages").activeSelf);
		Assert.True (Get ("lock2sprite").GetComponent<SpriteRenderer> ().enabled);
		Assert.True (Get ("lock2").GetComponent<BoxCollider> ().enabled);
		for (int page = 1; page <= 4; page++) {
			// Each page moves the strip 15 to the left: -15 after the first click, -60 after the
			// fourth.
			Game.Click ("Next_Selectlevel");
			Game.Wait (1.2f);
			Assert.Equal (-15 * page, At ("levels_selectLevel").x, 3);
		}
		// On the last page Next is moved to x = 10; one Prew brings the strip back to -45 and Next
		// back to 5.245.
		Assert.Equal (10, At ("Next_Selectlevel").x, 3);
		Game.Click ("Prew_Selectlevel");
		Game.Wait (1.2f);
		Assert.Equal (-45, At ("levels_selectLevel").x, 3);
		Assert.Equal (5.245, At ("Next_Selectlevel").x, 3);
		Game.Click ("Home_Selectlevel");
		Game.Wait (2.1f);
		Assert.Equal (2, Printed ("Loaded scene MenuPage"));
		Assert.Equal (-1.9, At ("PlayBtn").y, 3);
	}

	[Fact]
	public void PickingALevelOpensTheTrainPageWithTheSavedMoney ()
	{
		Game.Start ();
		// Set after the start, so the train page must read the saved money when it opens.
		PlayerPrefs.SetInt (gameEnum.Money, 700);
		ToTrainPage ();
		Assert.Equal (1, MenuPage.Levelnumber);
		Assert.False (Get ("selectLevelPages").activeSelf);
		Assert.True (Get ("upgradePages").activeSelf);
		Assert.Equal ("700", Get ("Cash").guiText.text);
	}

	[Fact]
	public void BrowsingTrainsShowsLocksOrOwnedTrains ()
	{
		Game.Start ();
		PlayerPrefs.SetString (gameEnum.Train3unlocked, "true");
		PlayerPrefs.SetString (gameEnum.Train4unlocked, "true");
		ToTrainPage ();
		Game.Click ("Next_Upgrade");
		Game.Wait (0.7f);
		Assert.Equal (2, MenuPage.Trainnumber);
		Assert.Equal (1, Alpha ("lock2_train"), 3);
		Assert.True (Get ("cost2_train").activeSelf);
		Assert.True (Get ("Buy_Upgrade").activeSelf);
		Assert.False (Get ("Play_Upgrade").activeSelf);
		Game.Click ("Next_Upgrade");
		Game.Wait (0.7f);
		Assert.Equal (1, Alpha ("train_3"), 3);
		Assert.Equal (0, Alpha ("lock2_train"), 3);
		Assert.False (Get ("Buy_Upgrade").activeSelf);
		Assert.True (Get ("Play_Upgrade").activeSelf);
		Game.Click ("Next_Upgrade");
		Game.Click ("Next_Upgrade");
		// After two more clicks train 5 is shown and Next hides; one Prew shows it again, and
		// three more reach train 1, where Prew hides.
		Assert.False (Get ("Next_Upgrade").activeSelf);
		Game.Click ("Prew_Upgrade");
		Assert.True (Get ("Next_Upgrade").activeSelf);
		for (int i = 0; i < 3; i++)
			Game.Click ("Prew_Upgrade");
		Assert.Equal (1, MenuPage.Trainnumber);
		Assert.False (Get ("Prew_Upgrade").activeSelf);
	}

	[Fact]
	public void BuyingATrainTakesItsCostAndShowsIt ()
	{
		Game.Start ();
		PlayerPrefs.SetInt (gameEnum.Money, 30000);
		ToTrainPage ();
		Game.Click ("Next_Upgrade");
		Game.Wait (0.7f);
		Game.Click ("Buy_Upgrade");
		Game.Wait (0.7f);
		// 30000 less the cost leaves 5000, so train 2 costs 25000.
		Assert.Equal (5000, PlayerPrefs.GetInt (gameEnum.Money));
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.Train2unlocked));
		Assert.Equal ("5000", Get ("Cash").guiText.text);
		Assert.Equal (1, Alpha ("train_2"), 3);
		Assert.True (Get ("Play_Upgrade").activeSelf);
	}

	[Fact]
	public void PlayLoadsTheLevelThroughTheLoadingScene ()
	{
		PlayLevel1 ();
		Assert.Equal ("LEVEL1", loading.levelname);
		// Play passes through the Loading scene, which holds the name of the level to load next.
		Assert.Equal (1, Printed ("Loaded scene Loading"));
		Assert.Equal ("LEVEL1", Application.loadedLevelName);
	}

	[Fact]
	public void EachMoreGamesButtonAsksTheAdManager ()
	{
		Game.Start ();
		Game.Wait (2.6f);
		Game.Click ("MoregamesBtn");
		Game.Click ("StoreBtn");
		Game.Wait (2.9f);
		Game.Click ("More_store");
		Game.Click ("moreGames_store");
		Game.Click ("Home_store");
		ToLevelSelect ();
		Game.Wait (1);
		Game.Click ("More_Selectlevel");
		Game.Click ("level1");
		Game.Wait (2.5f);
		Game.Click ("More_Upgrade");
		// Five buttons each ask once: MoregamesBtn, More_store, moreGames_store, More_Selectlevel
		// and More_Upgrade.
		Assert.Equal (5, Printed ("Ad requested: more games"));
	}

	[Fact]
	public void HomeOnTheTrainPageReloadsTheMainMenu ()
	{
		// As after a finished level: the menu opens on level select.
		MenuPage.islevelcomplete = true;
		// Set after the Player constructor has cleared it and before the start, so the menu reads
		// it when it opens.
		Game.Start ();
		Game.Wait (0.1f);
		Assert.True (Get ("selectLevelPages").activeSelf);
		Game.Click ("level1");
		Game.Wait (2.5f);
		Game.Click ("Home_Upgrade");
		Game.Wait (2.1f);
		// Home_Upgrade clears the flag, so the reloaded menu opens on its main page.
		Assert.False (MenuPage.islevelcomplete);
		Assert.False (Get ("selectLevelPages").activeSelf);
		Assert.Equal (-1.9, At ("PlayBtn").y, 3);
	}
}

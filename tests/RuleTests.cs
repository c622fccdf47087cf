/*
 * Checks single rules by setting saved values or statics directly, then playing just far enough to
 * see each rule act: the GUI scale numbers, the score and money formula, unlocking, save defaults,
 * buying without enough money and the time limit.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Player
{
	[Fact]
	public void GuitexscaleNumbersFor256x128 ()
	{
		Guitexscale.buttoncalculations (256, 128, 1280, 720);
		Assert.Equal (5, Guitexscale.ydashval, 4);
		Assert.Equal (10, Guitexscale.zval, 4);
	}

	/// <summary>
	/// With 0 s driven, more than half the time is left: 2.5 × 101 = 252.5, truncated to 252. After
	/// 31 s, with the 60 s limit, 29 s are left, so 2 × 1000 = 2000.
	/// </summary>
	[Theory]
	[InlineData (0, 101, 252)]
	[InlineData (31, 1000, 2000)]
	public void ScoreIsTwoAndAHalfTimesWithMoreThanHalfTheTimeLeftElseTwiceTruncatedIntoMoney (float secondsDriven, int levelscore, int money)
	{
		PlayLevel1 ();
		Leveltarget.mee.Levelscore = levelscore;
		Game.Wait (secondsDriven);
		Complete ();
		Assert.Equal (money, PlayerPrefs.GetInt (gameEnum.Money));
	}

	[Fact]
	public void FinishingAnOlderLevelUnlocksNothing ()
	{
		Game.Start ();
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 3);
		ToTrainPage ();
		Play ();
		Complete ();
		// Finishing level 1 while 3 levels are open leaves the count at 3.
		Assert.Equal (3, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void SaveDefaultsKeepExistingProgress ()
	{
		Game.Start ();
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 4);
		PlayerPrefs.SetInt (gameEnum.Money, 500);
		PlayerPrefs.SetString (gameEnum.Train2unlocked, "true");
		Game.Wait (2.1f);
		Game.Click ("StoreBtn");
		Game.Wait (2.9f);
		Game.Click ("Home_store");
		// The menu reload must not overwrite progress with the first-start defaults.
		Assert.Equal (4, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
		Assert.Equal (500, PlayerPrefs.GetInt (gameEnum.Money));
		Assert.Equal ("true", PlayerPrefs.GetString (gameEnum.Train2unlocked));
		Assert.Equal ("false", PlayerPrefs.GetString (gameEnum.Train3unlocked));
		Assert.False (Get ("lock2_train").activeSelf);
	}

	[Fact]
	public void BuyingWithTooLittleMoneyShowsTheBannerAndBuysNothing ()
	{
		Game.Start ();
		PlayerPrefs.SetInt (gameEnum.Money, 24999);
		ToTrainPage ();
		Game.Click ("Next_Upgrade");
		Game.Click ("Buy_Upgrade");
		Game.Wait (1.2f);
		// 24999 is one short of train 2's cost of 25000: the banner drops to y = 1 and is back at
		// -10 two seconds later.
		Assert.Equal (1, At ("not_enougMoney").y, 3);
		Assert.Equal (24999, PlayerPrefs.GetInt (gameEnum.Money));
		Assert.Equal ("false", PlayerPrefs.GetString (gameEnum.Train2unlocked));
		Game.Wait (2);
		Assert.Equal (-10, At ("not_enougMoney").y, 3);
	}

	[Fact]
	public void TappingALockedLevelDoesNothing ()
	{
		Game.Start ();
		ToLevelSelect ();
		Game.Click ("level2");
		Game.Wait (0.1f);
		Assert.Equal (0, Printed ("levels............"));
		Assert.True (Get ("selectLevelPages").activeSelf);
		Assert.False (Get ("upgradePages").activeSelf);
	}

	[Fact]
	public void ReachingTheTargetAfterTheTimeRanOutCompletesNothing ()
	{
		PlayLevel1 ();
		Game.Wait (60.5f);
		Complete ();
		Assert.False (Get ("Levelcomplete").activeSelf);
		// Entering the target after the fail screen records no completion and unlocks nothing.
		Assert.Equal ("false", PlayerPrefs.GetString ("isLevelCompleted"));
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void NextAfterTheLastLevelOpensTheMainMenu ()
	{
		Game.Start ();
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 10);
		ToLevelSelect ();
		for (int page = 1; page <= 4; page++) {
			Game.Click ("Next_Selectlevel");
			Game.Wait (1.2f);
		}
		// Four page turns bring level 10 into view.
		Game.Click ("level10");
		Game.Wait (2.5f);
		Play ();
		Complete ();
		Game.Click ("NextBtn");
		Game.Wait (2.1f);
		Assert.False (MenuPage.islevelcomplete);
		Assert.Equal (-1.9, At ("PlayBtn").y, 3);
	}
}

/*
 * Plays level 1, and level 2 once, through the Player helpers, and checks the level scenes by
 * object positions, component flags, static fields, saved preferences and counted console lines.
 * Each test begins with Game.Start, so it reaches the level by the same clicks a player makes.
 * Waits sit just past a transition's length, so each assertion sees the state the transition ends
 * in.
 */
using UnityEngine;
using Xunit;

// One test a job of the level scenes, and of the GUI scaling.
public class LevelTests : Player
{
	[Fact]
	public void IntroVisitsTheCampointsThenHandsOverToCamfollow ()
	{
		PlayLevel1 ();
		Transform camera = Get ("Main Camera").transform;
		Assert.Equal (At ("Campoint1"), camera.position);
		Assert.Equal ((At ("Train") - camera.position).normalized, camera.forward);
		// One second per campoint: the camera is at Campoint2 after one second and at Campoint3
		// after two.
		Game.Wait (1);
		Assert.Equal (At ("Campoint2"), camera.position);
		Game.Wait (1);
		Assert.Equal (At ("Campoint3"), camera.position);
		Assert.Equal ((At ("Train") - camera.position).normalized, camera.forward);
		// Just past the third second, so the handover to camfollow has happened; the camera then
		// sits at the train plus the offset that camview picks from views.
		Game.Wait (1.02f);
		Assert.True (camera.GetComponent<camfollow> ().enabled);
		Assert.False (camera.GetComponent<Intro> ().enabled);
		Assert.Equal (At ("Train") + camera.GetComponent<camfollow> ().views [camfollow.camview], camera.position);
	}

	[Fact]
	public void TriggersHoldTheCameraViewAndSetTheTrackFlagsUntilTheNextLoad ()
	{
		PlayLevel1 ();
		int view = camfollow.camview;
		// Set to a nonzero value so the assertion after the hold can show that the trigger resets
		// it to 0.
		camfollow.angle = 30;
		Game.Enter ("Camtrigger");
		int hold = camfollow.camview;
		Assert.InRange (hold, 4, 5);
		Assert.True (Camcheck.iscamcheck);
		// While held, camview doubles as the hold's length in seconds: with hold 4 the view is
		// still held at 3.9 s and back to the earlier view at 4.1 s.
		Game.Wait (hold - 0.1f);
		Assert.Equal (hold, camfollow.camview);
		Game.Wait (0.2f);
		Assert.Equal (view, camfollow.camview);
		Assert.Equal (0, camfollow.angle);
		Assert.False (Camcheck.iscamcheck);
		// A second entry one second into a hold, then a wait longer than any hold of 4 or 5, must
		// still end with the earlier view.
		Game.Enter ("Camtrigger");
		Game.Wait (1);
		Game.Enter ("Camtrigger");
		Game.Wait (6);
		Assert.Equal (view, camfollow.camview);
		Game.Enter ("Subwayenter");
		Assert.True (Camcheck.issubway);
		Game.Enter ("Subwayexit");
		Assert.False (Camcheck.issubway);
		Game.Enter ("Nearfinish");
		Game.Enter ("Subwayenter");
		Assert.True (Camcheck.isnearfinish);
		Complete ();
		Game.Click ("RetryBtn");
		// One frame lets the retried scene load before the flags are read.
		Game.Wait (Engine.FrameTime);
		Assert.False (Camcheck.isnearfinish);
		Assert.False (Camcheck.issubway);
	}

	[Fact]
	public void ReachingTheTargetInTimeShowsTheLevelCompleteScreen ()
	{
		PlayLevel1 ();
		Assert.False (Get ("Levelcomplete").activeSelf);
		Complete ();
		Assert.Equal (1, Printed ("Ad requested: LEVEL_COMPLETE"));
		Assert.Equal (1, Printed ("AudioSource on Levelcomplete plays"));
		Assert.Equal (1, Get ("levelComplet_bg").guiTexture.color.a, 3);
		Assert.Equal (0.15, At ("NextBtn").y, 3);
		Assert.Equal (new Rect (0, 0, 256, 128), Get ("NextBtn").guiTexture.pixelInset);
		Assert.Equal ("1000", Get ("Levelscore").guiText.text);
		Assert.Equal ("2500", Get ("Totalscore").guiText.text);
		// Money 2500 is 2.5 times the level score of 1000, the rate for finishing with more than
		// half the time left; LevelsUnlocked goes from 1 to 2.
		Assert.Equal (2500, PlayerPrefs.GetInt (gameEnum.Money));
		Assert.Equal (2, PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void LevelCompleteButtons ()
	{
		PlayLevel1 ();
		Complete ();
		Game.Click ("MoreGamesBtn");
		Assert.Equal (1, Printed ("Ad requested: more games"));
		Game.Click ("RetryBtn");
		// Two loads: one from Play and one from Retry.
		Assert.Equal (2, Printed ("Loaded scene LEVEL1"));
		Game.Wait (Engine.FrameTime);
		Complete ();
		Game.Click ("HomeBtn");
		Game.Wait (2.1f);
		Assert.Equal (-1.9, At ("PlayBtn").y, 3);
		ToTrainPage ("level2");
		Play ();
		Assert.Equal ("LEVEL2", Application.loadedLevelName);
		Complete ();
		Game.Click ("NextBtn");
		Game.Wait (0.1f);
		Assert.True (MenuPage.islevelcomplete);
		Assert.True (Get ("selectLevelPages").activeSelf);
		Assert.False (Get ("lock3sprite").GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void RunningOutOfTimeShowsTheLevelFailScreen ()
	{
		PlayLevel1 ();
		// The time limit lies between 59.5 and 60.5 seconds of driving.
		Game.Wait (59.5f);
		Assert.False (Get ("Levelfail").activeSelf);
		Game.Wait (1);
		Assert.Equal (1, Printed ("Ad requested: LEVEL_FAIL"));
		Assert.Equal ("true", PlayerPrefs.GetString ("isLevelFailed"));
		Assert.Equal (10, At ("Accel").x);
		Assert.Equal (10, At ("Basetexture").x);
		Assert.Equal (new Rect (0, 0, 1280, 720), Get ("Bg").guiTexture.pixelInset);
		Assert.Equal (0.5, Get ("Bg").guiTexture.color.a, 3);
		Assert.Equal (0.34, At ("Restart").y, 3);
		Assert.Equal (0.37, At ("Levelfailtitle").x, 3);
	}

	[Fact]
	public void LevelFailButtons ()
	{
		PlayLevel1 ();
		Game.Wait (60.5f);
		Game.Click ("Moregames");
		Assert.Equal (1, Printed ("Ad requested: more games"));
		Game.Click ("Restart");
		Assert.Equal (2, Printed ("Loaded scene LEVEL1"));
		Game.Wait (60.5f);
		Game.Click ("Home");
		Assert.Equal ("MenuPage", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsKeepTheirShareOfTheScreenWidth ()
	{
		Game.Start (1920, 1080);
		ToTrainPage ();
		Play ();
		Complete ();
		// 384 by 192 is the 256 by 128 inset scaled by 1920 / 1280 = 1.5.
		Assert.Equal (new Rect (0, 0, 384, 192), Get ("RetryBtn").guiTexture.pixelInset);
	}
}

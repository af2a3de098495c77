using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The menu, the intro, the tyres, the tutorial, the level start and the dropped objective.</summary>
public class GameTests : SceneTest
{
	/// <summary>
	/// The value 1 must open the truck selection and hide the menu canvas and camera. The value 0
	/// must leave the selection hidden and the menu shown, so both outcomes of the equality test
	/// are covered.
	/// </summary>
	[Theory, InlineData(1), InlineData(0)]
	public void MainManagerOpensTruckSelectionOnlyWhenComingBack(int check)
	{
		// The field is static, so it keeps whatever an earlier test left in it; it must be set
		// before the first frame runs the manager.
		LevelSelectionScript.BackToTruckSelectionCheck = check;
		var main = Make("Main").AddComponent<MainManager>();
		main.MainMenuCanvas = Make("MainMenuCanvas");
		main.MainCam = Make("MainCam");
		main.TruckSelection = Make("TruckSelection");
		Frames(1);
		Assert.Equal(check == 1, main.TruckSelection.activeSelf);
		Assert.Equal(check != 1, main.MainMenuCanvas.activeSelf);
		Assert.Equal(check != 1, main.MainCam.activeSelf);
	}

	[Fact]
	public void IntroHidesThePlayer()
	{
		var intro = Make("Intro").AddComponent<MainPartgarbageAnimation>();
		intro.CanvasObj = Make("CanvasObj");
		intro.PlayerTruck = Make("PlayerTruck");
		intro.Came = Make("Came");
		Frames(1);
		Assert.False(intro.CanvasObj.activeSelf || intro.PlayerTruck.activeSelf || intro.Came.activeSelf);
	}

	[Fact]
	public void TyresTurnFiveDegreesAFrameFor5Point5Seconds()
	{
		// Two half-second frames: the tyre turns 5° in each, giving -10°.
		var tyre = Make("Tyre").AddComponent<TowAnimationRotateTyres>();
		Frames(2, 0.5f);
		Assert.Equal(-10.0, ZAngle(tyre.transform), 3);
		Frames(20, 0.5f);
		// Started at 0.5 s, the spin ends in the frame at 6 s: twelve frames.
		Assert.Equal(-60.0, ZAngle(tyre.transform), 3);
	}

	/// <summary>
	/// Rotates the local x axis and measures its angle in the xy plane, so a turn of -5° about z
	/// gives right ≈ (0.996, -0.087) and Atan2 gives -5. The result lies in -180..180, so a turn
	/// past 180° would wrap.
	/// </summary>
	static double ZAngle(Transform t)
	{
		var right = t.rotation * new Vector3(1f, 0f, 0f);
		return Math.Atan2(right.y, right.x) * 180 / Math.PI;
	}

	static Tutorial MakeTutorial()
	{
		// The Hud object becomes child 0 of the tutorial, which is the child that HudShown and the
		// first tutorial test read.
		var tutorial = Make("Tutorial").AddComponent<Tutorial>();
		Make("Hud", tutorial.transform);
		tutorial.MainCanvas = Make("MainCanvas");
		tutorial.ObjectiveCanvas = Make("ObjectiveCanvas");
		tutorial.HudCam = Make("HudCam");
		tutorial.MapCam = Make("MapCam");
		tutorial.Tutorial_Obj = Make("Tutorial_Obj", active: false);
		return tutorial;
	}

	static bool HudShown(Tutorial t) =>
		t.MainCanvas.activeSelf && t.ObjectiveCanvas.activeSelf && t.HudCam.activeSelf && t.MapCam.activeSelf && t.transform.GetChild(0).gameObject.activeSelf;

	[Fact]
	public void TutorialShowsOnFirstPlayForThreeSeconds()
	{
		var tutorial = MakeTutorial();
		// After the first frame, the tutorial is up, the HUD is hidden and the flag is saved. It
		// is still up after frame 12 and gone after frame 13.
		Frames(1);
		Assert.True(tutorial.Tutorial_Obj.activeSelf);
		Assert.False(tutorial.MainCanvas.activeSelf || tutorial.ObjectiveCanvas.activeSelf || tutorial.HudCam.activeSelf || tutorial.MapCam.activeSelf);
		Assert.False(tutorial.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_Start"));
		Frames(11);
		Assert.True(tutorial.Tutorial_Obj.activeSelf);
		Frames(1);
		Assert.False(tutorial.Tutorial_Obj.activeSelf);
		Assert.True(HudShown(tutorial));
	}

	[Fact]
	public void TutorialIsSkippedOnceItsFlagIsSaved()
	{
		// With the flag already saved, the tutorial never appears and the HUD shows.
		PlayerPrefs.SetInt("Tutorial_Start", 1);
		var tutorial = MakeTutorial();
		Frames(20);
		Assert.False(tutorial.Tutorial_Obj.activeSelf);
		Assert.True(HudShown(tutorial));
	}

	[Fact]
	public void HelpPausesThePlayAndItsCrossResumesIt()
	{
		var tutorial = MakeTutorial();
		Frames(1);
		// The first press hides the showing tutorial; the second shows it again and pauses play.
		tutorial.HelpBtn();
		Assert.False(tutorial.Tutorial_Obj.activeSelf);
		tutorial.HelpBtn();
		Assert.True(tutorial.Tutorial_Obj.activeSelf);
		Assert.False(tutorial.MainCanvas.activeSelf || tutorial.HudCam.activeSelf || tutorial.MapCam.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Engine.Frame adds seconds times timeScale, so at 0 no time passes, no timed step can
		// finish and the objective canvas stays hidden.
		Frames(20);
		Assert.False(tutorial.ObjectiveCanvas.activeSelf);
		tutorial.HelpBtnCross();
		Assert.True(tutorial.MainCanvas.activeSelf && tutorial.HudCam.activeSelf && tutorial.MapCam.activeSelf);
		Assert.False(tutorial.Tutorial_Obj.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LevelStartActivatesTheSavedLevelAndPlacesTheTruck()
	{
		// Level 2 is saved: child 1 is active, and the vehicle stands at x 50. On the default
		// Linux platform, resuming logs neither ads nor analytics.
		var manager = Levels(2);
		Frames(1);
		Assert.False(manager.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(manager.transform.GetChild(1).gameObject.activeSelf);
		Assert.Same(manager.transform.GetChild(1).gameObject, manager.getCurrentLevel());
		Assert.Equal(50f, GameObject.FindWithTag("vehicle").transform.position.x);
		manager.SendMessage("OnApplicationPause", false);
		Assert.DoesNotContain("MoPubAds", log.ToString());
		Assert.DoesNotContain("AGameUtils", log.ToString());
	}

	[Fact]
	public void OnMobileLevelStartLoadsTheAdsAndResumingStartsAnalytics()
	{
		Application.platform = RuntimePlatform.Android;
		var manager = Levels(1);
		Frames(1);
		// Pausing must not start analytics; only the resume that follows does.
		manager.SendMessage("OnApplicationPause", true);
		Assert.DoesNotContain("AGameUtils", log.ToString());
		manager.SendMessage("OnApplicationPause", false);
		Assert.Contains("MoPubAds.hideBanner True", log.ToString());
		// Three ad loads whose ids begin with "interstitial".
		Assert.Equal(3, Regex.Matches(log.ToString(), "MoPubAds.loadAd interstitial").Count);
		Assert.Contains("AGameUtils.initAnalytics", log.ToString());
	}

	[Fact]
	public void LevelFailedSavesTheStateAndLoadsGameOver()
	{
		var manager = Levels(1);
		Frames(1);
		manager.levelFailed(manager.getCurrentLevel());
		// The saved state is compared with "falied" exactly as the script stores it.
		Assert.Equal("falied", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	static NextObjective Drop(int level)
	{
		// The level is saved before the script is added, so it is in place before its first frame.
		PlayerPrefs.SetInt("level", level);
		var next = Make("Drop").AddComponent<NextObjective>();
		next.NextObjective_After_Drop = new[] { Make("Next0", active: false), Make("Next1", active: false) };
		next.PreviousObjective = Make("Previous");
		next.PlayerTruck = Make("PlayerTruck");
		// The truck starts kinematic, so the test can see it released after the drop.
		next.PlayerTruck.AddComponent<Rigidbody>().isKinematic = true;
		next.Canvas_Objects = Make("Canvas_Objects", active: false);
		next.HudCam = Make("HudCam", active: false);
		return next;
	}

	[Fact]
	public void DroppedObjectiveCompletesTheLevelAfter3Point4Seconds()
	{
		var next = Drop(3);
		// After 13 frames, nothing has happened yet; by frame 15, the previous objective is gone,
		// the truck is released, the HUD is back and GameOver is loaded.
		Frames(13);
		Assert.True(next.PreviousObjective.activeSelf);
		Assert.Null(Application.loadedLevelName);
		Frames(2);
		Assert.False(next.PreviousObjective.activeSelf);
		Assert.False(next.PlayerTruck.GetComponent<Rigidbody>().isKinematic);
		Assert.True(next.Canvas_Objects.activeSelf && next.HudCam.activeSelf);
		Assert.Equal("completed", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	/// <summary>
	/// Level 7 must show next objective 0, and levels 8 and 9 must show 1, with the other left
	/// inactive.
	/// </summary>
	[Theory, InlineData(7, 0), InlineData(8, 1), InlineData(9, 1)]
	public void LevelsSevenToNineShowTheirNextObjectiveAndLoadNothing(int level, int shown)
	{
		var next = Drop(level);
		Frames(1);
		Assert.True(next.NextObjective_After_Drop[shown].activeSelf);
		Assert.False(next.NextObjective_After_Drop[1 - shown].activeSelf);
		// Even after 20 more frames, these levels hide the previous objective but load no scene.
		Frames(20);
		Assert.False(next.PreviousObjective.activeSelf);
		Assert.Null(Application.loadedLevelName);
	}
}

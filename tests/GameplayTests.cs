/*
 * Drives the gameplay scene through GameplayScene.Load, as the example does, and checks which
 * objects turn on, where they are placed, and what texts, sounds, time scale, PlayerPrefs and log
 * lines result. The constructor clears PlayerPrefs and redirects the console into output, so Count
 * can find the lines that the ad calls, Vibrate and OpenURL write; Dispose puts the console back.
 * Start stores the level and loads the scene, Wait advances whole 0.1 s frames, and the other
 * helpers reach objects by the child indexes that GameplayScene.Build lays out.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the gameplay scene as the example does and drives it by frames and the handler's buttons.
public class GameplayTests : IDisposable {

	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	GameplayScene scene;
	Gameplay_Script_Handler gsh;

	public GameplayTests()
	{
		// PlayerPrefs is one static dictionary, so values such as unlockLevel would otherwise
		// carry over from the previous test.
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>
	/// A second Start in one test loads afresh, dropping the first scene's updates and coroutines,
	/// while PlayerPrefs is kept.
	/// </summary>
	void Start(int level)
	{
		PlayerPrefs.SetInt("Selected_level", level);
		scene = GameplayScene.Load();
		gsh = scene.handler;
	}

	static void Wait(float seconds)
	{
		// round(seconds / 0.1) frames, e.g. Wait(0.9f) is 9 frames; each lasts 0.1 s times
		// Time.timeScale, so a paused game hardly advances.
		for (int frame = 0; frame < Math.Round(seconds / 0.1f); frame++)
		{
			EngineHost.Step(0.1f);
		}
	}

	int Count(string line)
	{
		// Escaped so the parentheses in lines such as "showAd(2)" match literally; it counts
		// everything written since the constructor.
		return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
	}

	static string TextOf(GameObject dialog)
	{
		// Child 1, then its child 0, is where MakeDialog puts the Text.
		return dialog.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
	}

	InvectorJoystick Joystick()
	{
		return gsh.thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>();
	}

	Transform Level(int level)
	{
		return gsh.totalLevels_Parent.transform.GetChild(level);
	}

	[Fact]
	public void StartLevelPlacesThePlayerAndShowsTheObjectiveAfterTheLoadingScreen()
	{
		PlayerPrefs.SetInt("unlockLevel", 4);
		Start(3);

		Assert.Equal(3, gsh.selectedLevel_Prefs);
		Assert.Equal(4, gsh.unlockedLevel_Prefs);
		Assert.True(Level(3).gameObject.activeSelf);
		Assert.False(Level(4).gameObject.activeSelf);
		// Level 3's spawn 1 is at (310, 0, 5) and spawn 2 at (320, 0, 10), so the player and truck
		// must have been moved there.
		Assert.Equal(Level(3).GetChild(1).position, gsh.thirdPersonPlayer.transform.position);
		Assert.Equal(Level(3).GetChild(2).position, gsh.playerFireTruck.transform.position);
		Assert.False(gsh.playerCar.activeSelf);
		Assert.True(gsh.fireFighterClothes.activeSelf);
		Assert.Same(gsh.firefighterClothes_tex, gsh.pantsMaterial.mainTexture);
		Assert.True(gsh.thirdPersonControl.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("ChartBoastPart"));
		Assert.Equal(1, Count("ConsoliGSSUtills.showBanner()"));
		Assert.True(gsh.loadingScreenObject.activeSelf);
		Assert.False(gsh.objective_dailoug.activeSelf);

		// Ten frames make 1 s; by then the loading screen is gone and the objective is up, with
		// objectiveText[2] as level 3's text.
		Wait(1f);
		Assert.False(gsh.loadingScreenObject.activeSelf);
		Assert.True(gsh.objective_dailoug.activeSelf);
		Assert.Equal(gsh.objectiveText[2], TextOf(gsh.objective_dailoug));
	}

	[Theory]
	[InlineData(2, false, true)]
	[InlineData(5, true, true)]
	[InlineData(8, true, false)]
	public void StartLevelBringsTheCarAndClothesOfTheLevel(int level, bool car, bool civil)
	{
		Start(level);

		Assert.Equal(car, gsh.playerCar.activeSelf);
		if (car)
		{
			// The car goes to spawn 0, e.g. (500, 0, 0) on level 5.
			Assert.Equal(Level(level).GetChild(0).position, gsh.playerCar.transform.position);
		}
		Assert.Equal(civil, gsh.civilClothes.activeSelf);
		Assert.Same(civil ? gsh.civilClothes_tex : gsh.firefighterClothes_tex, gsh.pantsMaterial.mainTexture);
	}

	[Theory]
	[InlineData(1, 25f)]
	[InlineData(2, 18f)]
	public void CutsceneRunsOnlyOnTheFirstTwoLevelsBeforeTheObjective(int level, float seconds)
	{
		Start(level);
		Wait(1f);
		GameObject cutscene = level == 1 ? gsh.Cutscene1 : gsh.Cutscene2;
		Assert.True(cutscene.activeSelf);
		Assert.True(gsh.Skipbutton.activeSelf);
		// thirdPersonControl/1/1's Image stays disabled while the cutscene runs.
		Assert.False(gsh.thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled);

		// One frame before the cutscene's length, counted from the end of the loading second,
		// nothing has changed; the next frame ends it, pinning the length to within one frame.
		Wait(seconds - 0.1f);
		Assert.False(gsh.objective_dailoug.activeSelf);
		Wait(0.1f);
		Assert.False(cutscene.activeSelf);
		Assert.True(gsh.objective_dailoug.activeSelf);
		Assert.True(gsh.thirdPersonPlayerCam.activeSelf);
		Assert.True(gsh.thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled);
	}

	[Fact]
	public void SkipEndsTheCutsceneAtOnceAndItDoesNotReturn()
	{
		Start(1);
		Wait(1f);
		gsh.Skipbuttonpressed();

		Assert.False(gsh.Cutscene1.activeSelf);
		Assert.False(gsh.Skipbutton.activeSelf);
		Assert.True(gsh.Map.activeSelf);
		Assert.True(gsh.objective_dailoug.activeSelf);
		Assert.Equal(gsh.objectiveText[0], TextOf(gsh.objective_dailoug));

		gsh.Ok_dailoug_pressed();
		// Waiting past the full 25 s shows that the skipped cutscene's timing does not reopen the
		// objective or the cutscene later.
		Wait(25f);
		Assert.False(gsh.objective_dailoug.activeSelf);
		Assert.False(gsh.Cutscene1.activeSelf);
	}

	[Fact]
	public void ClosingTheObjectiveRunsTheTutorialOnLevelOneAndShowsTheButtons()
	{
		Start(1);
		Wait(1f);
		gsh.Skipbuttonpressed();
		gsh.Ok_dailoug_pressed();
		Transform joystickHints = gsh.Tutorialjoystick.transform.GetChild(0);
		Transform cameraHints = gsh.TutorialCamera.transform.GetChild(0);

		Assert.False(gsh.objective_dailoug.activeSelf);
		// activeInHierarchy is checked because a hint shows only when it, the "0" container and
		// the tutorial object are all on.
		Assert.True(joystickHints.GetChild(0).gameObject.activeInHierarchy);
		Assert.False(gsh.gp_1.activeSelf);
		// Timeline from the Ok press: gp buttons and joystick hint 1 at 2 s, joystick tutorial off
		// and camera hint 0 at 8 s, camera hint 1 at 10 s, camera tutorial off at 14 s.
		Wait(2f);
		Assert.True(gsh.gp_1.activeSelf && gsh.gp_2.activeSelf && gsh.gp_3.activeSelf);
		Assert.True(joystickHints.GetChild(1).gameObject.activeInHierarchy);
		Wait(6f);
		Assert.False(gsh.Tutorialjoystick.activeSelf);
		Assert.True(cameraHints.GetChild(0).gameObject.activeInHierarchy);
		Wait(2f);
		Assert.True(cameraHints.GetChild(1).gameObject.activeInHierarchy);
		Wait(4f);
		Assert.False(gsh.TutorialCamera.activeSelf);
	}

	[Fact]
	public void NoTutorialAfterTheObjectiveOnOtherLevels()
	{
		Start(3);
		Wait(1f);
		gsh.Ok_dailoug_pressed();

		Assert.False(gsh.Tutorialjoystick.activeSelf);
	}

	[Fact]
	public void TheFourTasksOfALevelEndWithSprayWaterOn()
	{
		Start(3);
		Wait(1f);
		gsh.Ok_dailoug_pressed();

		// Each taskHandler call does the next of four steps: change clothes behind a 4 s fade,
		// show the secondary objective, leave the truck, spray water.
		gsh.taskHandler(3);
		Assert.True(gsh.fadeToBlack.activeSelf);
		Wait(4f);
		Assert.False(gsh.fadeToBlack.activeSelf);
		Assert.True(gsh.fireFighterClothes.activeSelf);

		gsh.taskHandler(3);
		Assert.True(gsh.secObjective_dailoug.activeSelf);
		Assert.Equal(gsh.secObjective[0], TextOf(gsh.secObjective_dailoug));

		// Sets up a player driving the truck, which the third step undoes: the player reappears at
		// playerTruckEnter's (-20, 0, 0) with the on-foot controls.
		gsh.vehicleCam.SetActive(true);
		gsh.thirdPersonPlayer.SetActive(false);
		gsh.taskHandler(3);
		Assert.Equal(gsh.playerTruckEnter.transform.position, gsh.thirdPersonPlayer.transform.position);
		Assert.True(gsh.thirdPersonPlayer.activeSelf);
		Assert.True(gsh.thirdPersonControl.activeSelf);
		Assert.False(gsh.vehicleCam.activeSelf);

		gsh.taskHandler(3);
		Assert.False(gsh.thirdPersonControl.activeSelf);
		Assert.True(gsh.sprayWater.activeSelf);
	}

	[Fact]
	public void LevelTwoChangesOutOfCivilClothesAndHasItsOwnSecondaryObjective()
	{
		Start(2);
		gsh.taskHandler(2);
		Wait(4f);
		Assert.False(gsh.civilClothes.activeSelf);
		Assert.True(gsh.fireFighterClothes.activeSelf);
		Assert.Same(gsh.firefighterClothes_tex, gsh.pantsMaterial.mainTexture);

		gsh.taskHandler(2);
		// Level 2 uses secObjective[1], where level 3 above uses secObjective[0].
		Assert.Equal(gsh.secObjective[1], TextOf(gsh.secObjective_dailoug));
	}

	[Fact]
	public void ClosingTheSecondaryObjectiveShowsTheTruckAndStartsTheTimer()
	{
		Start(3);
		gsh.openSecondaryObjective(0);
		gsh.Ok_dailoug_pressedSec();

		Assert.False(gsh.secObjective_dailoug.activeSelf);
		Assert.True(gsh.playerFireTruck.activeSelf);
		Assert.True(gsh.playerTruckEnter.activeSelf);
		Assert.True(gsh.timerBg.activeSelf);
		// 200 s is level 3's time; EachLevelHasItsOwnTime covers other levels.
		Assert.Equal(200f, gsh.timerBg.GetComponent<TimeScript>().TimerVal);
	}

	[Theory]
	[InlineData(2, 400f)]
	[InlineData(4, 150f)]
	[InlineData(6, 150f)]
	[InlineData(7, 250f)]
	[InlineData(9, 150f)]
	[InlineData(10, 100f)]
	public void EachLevelHasItsOwnTime(int level, float seconds)
	{
		Start(level);
		// Firefighter clothes first: without them, closing the dialog shows neither truck nor
		// timer, as NoTruckNorTimerOutOfFirefighterClothes checks.
		gsh.fireFighterClothesHandler();
		gsh.Ok_dailoug_pressedSec();

		Assert.Equal(seconds, gsh.timerBg.GetComponent<TimeScript>().TimerVal);
	}

	[Fact]
	public void NoTruckNorTimerOutOfFirefighterClothes()
	{
		Start(2);
		gsh.Ok_dailoug_pressedSec();

		Assert.False(gsh.playerFireTruck.activeSelf);
		Assert.False(gsh.timerBg.activeSelf);
	}

	[Fact]
	public void TheTimerCountsDownAndFailsTheLevelOnceAtZero()
	{
		Start(3);
		gsh.fireFighterClothesHandler();
		gsh.Ok_dailoug_pressedSec();
		Text shown = gsh.timerBg.transform.GetChild(0).GetComponent<Text>();

		// 200 - 80 leaves 120 s, shown as 2:00; 119 s more leaves 1 s and no fail yet.
		Wait(80f);
		Assert.Equal("2:00", shown.text);
		Wait(119f);
		Assert.False(gsh.level_fail.activeSelf);
		// The time reaches zero within these frames and is clamped; the extra second that follows
		// checks that the fail is reported just once.
		Wait(1.5f);
		Assert.Equal("0:00", shown.text);
		Assert.True(gsh.level_fail.activeSelf);
		Wait(1f);
		Assert.Equal(1, Count("User Failed LevelNo : 3"));
	}

	[Fact]
	public void TheTimerStandsStillWhileItIsOff()
	{
		Start(3);
		gsh.timerBg.GetComponent<TimeScript>().TimerVal = 5f;
		// timerBg is off, so TimeScript.Update is never called and the value stays.
		Wait(10f);

		Assert.Equal(5f, gsh.timerBg.GetComponent<TimeScript>().TimerVal);
		Assert.False(gsh.level_fail.activeSelf);
	}

	[Fact]
	public void SprayWaterPutsTheHoseAndHelpersAtThePlayerFacingTheFireAndOffGivesTheControlsBack()
	{
		Start(3);
		gsh.sprayWater_ON();

		Assert.True(gsh.sprayingWater);
		Assert.True(gsh.sprayWater.GetComponent<AudioSource>().isPlaying);
		// sprayWater_ON stops the siren that Build set playing.
		Assert.False(gsh.siren.isPlaying);
		Assert.True(gsh.hoseInHand_Person.activeSelf);
		Assert.False(gsh.fireInHand_Extinguisher.activeSelf);
		Assert.Equal(gsh.thirdPersonPlayer.transform.position, gsh.hoseInHand_Person.transform.position);
		Assert.Equal(3f, gsh.hoseInHand_Person_Dummy1.GetComponent<Animator>().speed);
		Assert.Equal(2f, gsh.hoseInHand_Person_Dummy2.GetComponent<Animator>().speed);
		Assert.True(gsh.fireSlider.gameObject.activeSelf);
		Assert.True(Joystick().stopMovement);
		Assert.False(gsh.gp_3.activeSelf);

		Wait(0.1f);
		Vector3 hose = gsh.hoseInHand_Person.transform.position, fire = gsh.fireInLevels[3].transform.position;
		// The same yaw formula as Transform.LookAt: from the hose at (310, 0, 5) to fire 3 at
		// (330, 0, 40) it is atan2(20, 35), about 29.7 degrees, positive, so the [0, 360) wrap
		// leaves it as is.
		float towardsFire = (float)(Math.Atan2(fire.x - hose.x, fire.z - hose.z) * 180.0 / Math.PI);
		Assert.Equal(towardsFire, gsh.hoseInHand_Person.transform.rotation.eulerAngles.y, 3);
		Assert.NotEqual(0f, gsh.hoseInHand_Person_Dummy2.transform.rotation.eulerAngles.y);

		gsh.sprayWater_OFF();
		Assert.False(gsh.sprayingWater);
		Assert.False(gsh.sprayWater.GetComponent<AudioSource>().isPlaying);
		Assert.False(gsh.hoseInHand_Person.activeSelf);
		Assert.True(gsh.thirdPersonControl.activeSelf);
		Assert.False(Joystick().stopMovement);
		Assert.False(gsh.fireSlider.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(4, false, 2)]
	[InlineData(6, true, 0)]
	[InlineData(7, false, 4)]
	[InlineData(9, false, 0)]
	[InlineData(10, true, 0)]
	public void SprayWaterTakesTheExtinguisherOrHoseAndTheLevelsHelpers(int level, bool extinguisher, int helpers)
	{
		Start(level);
		gsh.sprayWater_ON();
		GameObject[] dummies = { gsh.hoseInHand_Person_Dummy1, gsh.hoseInHand_Person_Dummy2, gsh.hoseInHand_Person_Dummy3, gsh.hoseInHand_Person_Dummy4 };

		Assert.Equal(extinguisher, gsh.fireInHand_Extinguisher.activeSelf);
		Assert.Equal(!extinguisher, gsh.hoseInHand_Person.activeSelf);
		Assert.Equal(helpers, Array.FindAll(dummies, dummy => dummy.activeSelf).Length);

		Wait(0.1f);
		GameObject inHand = extinguisher ? gsh.fireInHand_Extinguisher : gsh.hoseInHand_Person;
		// After one frame the tool in hand has been turned, whichever of the two it is.
		Assert.NotEqual(0f, inHand.transform.rotation.eulerAngles.y);
		gsh.sprayWater_OFF();
		Assert.False(inHand.activeSelf);
		Assert.False(gsh.fireSlider.gameObject.activeSelf);
	}

	[Fact]
	public void TheFinishTriggerTurnsOnTheLevelsLastChild()
	{
		Start(4);
		// The finish object is built as each level's last child, and starts off.
		Transform finish = Level(4).GetChild(Level(4).childCount - 1);
		Assert.False(finish.gameObject.activeSelf);

		gsh.enableLevelCompleteTrigger();
		Assert.True(finish.gameObject.activeSelf);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndAsksForOneAdAfterASecond()
	{
		PlayerPrefs.SetInt("unlockLevel", 3);
		Start(3);
		gsh.level_complete_dailoug();

		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(1, Count("Handheld.Vibrate"));
		Assert.Same(SoundManager_Script._instance.levelComplete, SoundManager_Script._instance.soundSource.clip);
		Assert.True(gsh.rate_us_dialoug.activeSelf);
		Assert.True(gsh.level_complete.activeSelf);
		Assert.False(Level(3).gameObject.activeSelf);

		// timeScale is still 1 after nine frames and nearly zero after the tenth, when the single
		// showAd(2) request appears.
		Wait(0.9f);
		Assert.Equal(1f, Time.timeScale);
		Wait(0.1f);
		Assert.True(Time.timeScale < 0.001f);
		Assert.Equal(1, Count("ConsoliGSSUtills.showAd(2)"));
	}

	[Fact]
	public void LevelCompleteHappensOnceEvenWhenTheFailFollows()
	{
		PlayerPrefs.SetInt("unlockLevel", 5);
		Start(5);
		// Taking the test flag through one frame and then calling both dialogs directly must still
		// unlock one level only, show no fail dialog and ask for one ad.
		gsh.level_complete_test = true;
		Wait(0.1f);
		gsh.level_complete_dailoug();
		gsh.level_fail_dailoug();
		Wait(3f);

		Assert.Equal(6, PlayerPrefs.GetInt("unlockLevel"));
		Assert.False(gsh.level_fail.activeSelf);
		Assert.Equal(1, Count("Handheld.Vibrate"));
		Assert.Equal(1, Count("ConsoliGSSUtills.showAd(2)"));
	}

	[Fact]
	public void CompletingAReplayedLevelUnlocksNothing()
	{
		PlayerPrefs.SetInt("unlockLevel", 5);
		Start(3);
		gsh.level_complete_dailoug();

		Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void TheRateDialogShowsOnLevelThreeOnceEver()
	{
		Start(4);
		gsh.level_complete_dailoug();
		Assert.False(gsh.rate_us_dialoug.activeSelf);

		// PlayerPrefs is not cleared between these Starts; the dialog shows on the first level 3
		// completion only.
		Start(3);
		gsh.level_complete_dailoug();
		Assert.True(gsh.rate_us_dialoug.activeSelf);

		Start(3);
		gsh.level_complete_dailoug();
		Assert.False(gsh.rate_us_dialoug.activeSelf);
	}

	[Fact]
	public void LevelFailShowsTheFailDialogOnceAndAsksForOneAd()
	{
		Start(4);
		gsh.level_fail_test = true;
		Wait(0.1f);

		Assert.True(gsh.level_fail.activeSelf);
		Assert.False(Level(4).gameObject.activeSelf);
		Assert.Same(SoundManager_Script._instance.levelFail, SoundManager_Script._instance.soundSource.clip);
		Assert.False(SoundManager_Script._instance.musicSource.isPlaying);

		gsh.level_fail_dailoug();
		gsh.level_complete_dailoug();
		Wait(1f);
		Assert.False(gsh.level_complete.activeSelf);
		// unlockLevel stays at 1 or unset, as the complete call after the fail is ignored.
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
		Assert.Equal(1, Count("Handheld.Vibrate"));
		Assert.Equal(1, Count("ConsoliGSSUtills.showAd(2)"));
		Assert.True(Time.timeScale < 0.001f);
	}

	[Fact]
	public void TheBackKeyPausesAndResumeUndoesIt()
	{
		Start(3);
		// The player is off, which makes pause hide the gp buttons;
		// PauseLeavesTheButtonsWhileThePlayerIsOnFoot covers the other case.
		gsh.thirdPersonPlayer.SetActive(false);
		gsh.show_all_game_play_buttons();
		EngineHost.Step(0.1f, KeyCode.Escape);

		Assert.True(gsh.pause_dailoug.activeSelf);
		Assert.False(gsh.gp_1.activeSelf);
		Assert.False(SoundManager_Script._instance.musicSource.isPlaying);
		// The key frame and four more leave timeScale at 1; it drops on the sixth frame, with one
		// showAd(3) request.
		Wait(0.4f);
		Assert.Equal(1f, Time.timeScale);
		Wait(0.1f);
		Assert.True(Time.timeScale < 0.001f);
		Assert.Equal(1, Count("ConsoliGSSUtills.showAd(3)"));

		gsh.resume_game_play();
		Assert.False(gsh.pause_dailoug.activeSelf);
		Assert.True(gsh.gp_1.activeSelf);
		Assert.True(SoundManager_Script._instance.musicSource.isPlaying);
		Assert.Equal(1f, Time.timeScale);

		// A resume within 0.2 s of a pause keeps that pause's later timeScale drop from happening.
		gsh.pause_game_play();
		Wait(0.2f);
		gsh.resume_game_play();
		Wait(0.5f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseLeavesTheButtonsWhileThePlayerIsOnFoot()
	{
		Start(3);
		gsh.show_all_game_play_buttons();
		gsh.pause_game_play();

		Assert.True(gsh.gp_1.activeSelf && gsh.gp_2.activeSelf && gsh.gp_3.activeSelf);
	}

	[Fact]
	public void RestartReloadsTheGameplaySceneAndHomeAndNextGoToTheMenu()
	{
		Start(3);
		gsh.pause_game_play();
		Wait(0.5f);
		gsh.restart_game_play();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GameplayScene.buildIndex, SceneManager.requestedScene);

		gsh.home();
		Assert.Equal(1, SceneManager.requestedScene);

		// Reset by hand: no Load runs here to clear the earlier request.
		SceneManager.requestedScene = -1;
		gsh.level_complete_dailoug();
		gsh.next_button_pressed();
		Assert.Equal(1, SceneManager.requestedScene);
		Assert.Equal("Yes", PlayerPrefs.stored["Coming_From_GP"]);
		// Start set it to 1, as the first test checks; next sets it back to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("ChartBoastPart"));
		Assert.False(SoundManager_Script._instance.soundSource.isPlaying);
	}

	[Fact]
	public void RateOpensTheStoreAndNotNowShowsTheCompleteDialog()
	{
		Start(3);
		gsh.level_complete_dailoug();
		// Hidden first, so that not_now_rate showing it again can be seen.
		gsh.level_complete.SetActive(false);
		gsh.rateUSButton();

		Assert.Equal(1, Count("Application.OpenURL: " + GameplayScene.storeAddress));
		Assert.Equal(1, Count("ConsoliAds.LogScreen(User Rated from Gameplay)"));

		gsh.not_now_rate();
		Assert.False(gsh.rate_us_dialoug.activeSelf);
		Assert.True(gsh.level_complete.activeSelf);
	}

	[Fact]
	public void ControlsAndClothesSwitch()
	{
		Start(3);
		gsh.loadCarControls();
		Assert.True(gsh.vehicleControls.activeSelf);
		Assert.False(gsh.thirdPersonControl.activeSelf);
		// Car controls stop the joystick, and third-person controls free it again.
		Assert.True(Joystick().stopMovement);

		gsh.loadThirdPersonControls();
		Assert.False(gsh.vehicleControls.activeSelf);
		Assert.True(gsh.thirdPersonControl.activeSelf);
		Assert.False(Joystick().stopMovement);

		gsh.show_all_game_play_buttons();
		gsh.hideAllControls();
		Assert.True(Joystick().stopMovement);
		Assert.False(gsh.gp_3.activeSelf);
		gsh.showAllControls();
		Assert.False(Joystick().stopMovement);
		Assert.True(gsh.gp_3.activeSelf);

		gsh.hide_all_game_play_buttons();
		Assert.False(gsh.gp_1.activeSelf || gsh.gp_2.activeSelf || gsh.gp_3.activeSelf);

		gsh.civilClothesHandler();
		Assert.True(gsh.civilClothes.activeSelf);
		Assert.False(gsh.fireFighterClothes.activeSelf);
		Assert.Same(gsh.civilClothes_tex, gsh.pantsMaterial.mainTexture);
		gsh.fireFighterClothesHandler();
		Assert.False(gsh.civilClothes.activeSelf);
		Assert.Same(gsh.firefighterClothes_tex, gsh.pantsMaterial.mainTexture);
	}

	[Fact]
	public void TheSoundManagerPlaysTheMusicClicksAndTheEndSound()
	{
		Start(3);
		SoundManager_Script sounds = SoundManager_Script._instance;
		Assert.Same(sounds.gpSound, sounds.musicSource.clip);
		Assert.True(sounds.musicSource.isPlaying);
		Assert.True(sounds.GetComponent<AudioListener>().enabled);

		gsh.Ok_dailoug_pressed();
		// PlayOneShot in this engine records the clip, so the click can be seen on soundSource.
		Assert.Same(sounds.buttonClick, sounds.soundSource.clip);

		gsh.pause_game_play();
		Assert.False(sounds.musicSource.isPlaying);
		gsh.resume_game_play();
		Assert.True(sounds.musicSource.isPlaying);

		gsh.level_complete_dailoug();
		Assert.False(sounds.musicSource.isPlaying);
		// The complete sound plays on soundSource while the music stops and the listener is turned
		// off.
		Assert.True(sounds.soundSource.isPlaying);
		Assert.False(sounds.GetComponent<AudioListener>().enabled);
		gsh.next_button_pressed();
		Assert.False(sounds.soundSource.isPlaying);
	}
}

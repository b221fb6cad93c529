/*
 * Plays the example host through xUnit: the constructor starts each test from a fresh main menu,
 * act drives Program.Act and fails on any action that matches nothing, and the asserts read
 * objects, texts, sprite names, PlayerPrefs and the loaded scene. Frame counts follow the host's
 * 1/60 s step, and each method action runs one frame of its own before any wait.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the example's scenes with a player's actions, from the main menu of a new game.
public class GameTests {

	/// <summary>
	/// Takes all console output, so tests can look for the ad and OpenURL lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// The first use loads any saved file and then it is emptied in memory, so each test starts
		// as a new game; timeScale is reset because pausing and failing set it to 0.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Console.SetOut(output);
		Program.Start();
	}

	static void act(params string[] actions) {
		foreach (string action in actions) {
			Assert.True(Program.Act(action), action);
		}
	}

	static GameObject find(string name) {
		return GameObject.Find(name);
	}

	static string text(string name) {
		return find(name).GetComponent<Text>().text;
	}

	static string image(string name) {
		return find(name).GetComponent<Image>().sprite.name;
	}

	static float power() {
		return find("power").GetComponent<Slider>().value;
	}

	/// <summary>
	/// Going from menu to level takes two scene changes; wait 31 covers the delay before each,
	/// which the car selection test pins between 29 and 32 frames after the click.
	/// </summary>
	static void playLevel(int level, params string[] carSelection) {
		PlayerPrefs.SetInt("Level", level);
		act("OnClickPlay");
		act(carSelection);
		act("OnClickSelect", "wait 31", "OnSelectLevel", "wait 31");
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuPlaysTogglesSoundExitsAndRates() {
		act("OnClickSound");
		Assert.Equal("soundOFFSprite", image("soundBtn"));
		Assert.Equal("false", PlayerPrefs.GetString("sounds", ""));
		act("OnClickSound");
		Assert.Equal("soundONSprite", image("soundBtn"));
		Assert.Equal("true", PlayerPrefs.GetString("sounds", ""));

		act("Escape");
		Assert.True(find("exitDialog"));
		act("OnClickNo");
		Assert.False(find("exitDialog"));
		Assert.False(PlayerLoop.quit);

		act("OnClickRateUs");
		Assert.Contains("AdMob", output.ToString());
		Assert.Contains("OpenURL market://details?id=", output.ToString());

		act("OnClickPlay");
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void AboutBackReturnsToTheMenu() {
		act("Escape", "OnClickBack");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(find("exitDialog"));
	}

	[Fact]
	public void CarSelectionLocksByTotalScoreAndSelects() {
		// 1600 points unlock the second tractor but not the third: its panel shows and selecting
		// it stays in scene 6 even after 41 frames.
		PlayerPrefs.SetInt("tscores", 1600);
		act("OnClickPlay", "onClickNext");
		Assert.Equal("Tractor-2", text("tractorText"));
		Assert.False(find("panel"));
		act("onClickNext");
		Assert.Equal("tracorImage3", image("mTractor"));
		Assert.True(find("panel"));
		act("OnClickSelect", "wait 40");
		Assert.Equal(6, Application.loadedLevel);

		// The click and 28 frames leave scene 6; three more reach 7.
		act("onClickPrevious", "OnClickSelect", "wait 28");
		Assert.Equal(6, Application.loadedLevel);
		act("wait 3");
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(2, CarSelection.tractorSelected);

		act("OnClickBack", "OnClickBack");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionLocksLevelsAndLoadsTheChosenOne() {
		PlayerPrefs.SetInt("Level", 2);
		act("OnClickPlay", "OnClickSelect", "wait 31");
		Assert.Equal("Level-2", text("leveText"));
		act("OnClickBack");
		Assert.Equal(6, Application.loadedLevel);

		act("OnClickSelect", "wait 31", "OnClickNext");
		// With Level 2 saved, level 3 is the locked one.
		Assert.Equal("Complete level 2 to unlock", text("lockText"));
		act("OnSelectLevel", "wait 40");
		Assert.Equal(7, Application.loadedLevel);
		act("OnClickPrevious");
		Assert.False(find("lockText"));
		act("OnSelectLevel", "wait 31");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("Level-2", text("levelText"));
	}

	[Fact]
	public void LevelStartShowsTitleBestBackgroundAndTractor() {
		PlayerPrefs.SetInt("score3", 700);
		PlayerPrefs.SetInt("tscores", 2100);
		// 2100 points unlock the third tractor, reached by two Next clicks.
		playLevel(3, "onClickNext", "onClickNext");
		Assert.Equal("Level-3", text("levelText"));
		Assert.Equal("700", text("levelScore"));
		Assert.Equal("sprite3", image("levelbg"));
		Assert.Equal("trSprite3", find("tractor").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(100, power());
	}

	[Fact]
	public void DrivingSetsBothWheelMotorsAndTheStopReversingBarrier() {
		playLevel(1);
		WheelJoint2D[] wheels = find("tractor").GetComponents<WheelJoint2D>();
		GameObject barrier = find("StopReversing(Clone)");
		Assert.True(barrier);
		Assert.Equal(-30, barrier.transform.position.x);

		act("OnClickRace");
		Assert.Equal(-1000, wheels[0].motor.motorSpeed);
		Assert.Equal(-1000, wheels[1].motor.motorSpeed);
		Assert.Equal(50, wheels[1].motor.maxMotorTorque);
		act("OnLeaveRace", "OnClickBrake");
		Assert.Equal(1000, wheels[0].motor.motorSpeed);
		Assert.Equal(1000, wheels[1].motor.motorSpeed);
		act("OnLeaveBrake");
		Assert.Equal(0, wheels[0].motor.motorSpeed);
		Assert.Equal(0.1f, wheels[0].motor.maxMotorTorque);
		Assert.Equal(1f, wheels[1].motor.maxMotorTorque);

		// speed 5 and its wait run three frames, moving the tractor 5 × 3/60 = 0.25 units; by then
		// the barrier is gone.
		act("speed 5", "wait 2");
		Assert.False(find("StopReversing(Clone)"));
	}

	[Fact]
	public void CartStrikeDrainsPowerToTheFailedDialog() {
		playLevel(1);
		act("hit tractor Cart", "wait 10");
		// The hit and ten waits make eleven frames of drain from 100; the same range after part
		// shows the drain stopped.
		Assert.InRange(power(), 97, 98.5f);
		act("part tractor Cart", "wait 10");
		Assert.InRange(power(), 97, 98.5f);
		Assert.False(find("failedDialog"));
		act("hit tractor Cart", "wait 500");
		Assert.True(find("failedDialog"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseResumeAndRetry() {
		playLevel(1);
		act("OnClickPause");
		Assert.True(find("pausedDialog"));
		Assert.Equal(0f, Time.timeScale);
		act("OnClickResume");
		Assert.False(find("pausedDialog"));
		Assert.Equal(1f, Time.timeScale);
		act("Escape");
		Assert.True(find("pausedDialog"));

		act("hit tractor Cart", "OnClickRetry");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(find("pausedDialog"));
		Assert.Equal(100, power());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void GodownCountsLuggageKeepsTheBestAndFailsUnder200() {
		playLevel(1);
		// Two of ten items hit the ground and are gone after 121 frames, so eight remain for 800,
		// 100 each; the retry below loses nine for 100, under 200, which fails and keeps the best
		// of 800.
		act("hit item1 Level1_T1", "hit item2 Level1_T1", "wait 121", "hit tractor godown");
		Assert.True(find("completeDialog"));
		Assert.Equal("Level Complete", text("levelCompText"));
		Assert.Equal("800", text("scoreText"));
		Assert.Equal(800, PlayerPrefs.GetInt("score1"));
		Assert.Equal(800, PlayerPrefs.GetInt("tscores"));
		Assert.Contains("Unity ad", output.ToString());

		act("OnClickRetry");
		for (int i = 2; i <= 10; i++) {
			act("hit item" + i + " Level1_T1");
		}
		act("wait 121", "hit tractor godown");
		Assert.Equal("Level Failed", text("levelCompText"));
		Assert.Equal("100", text("scoreText"));
		Assert.Equal(800, PlayerPrefs.GetInt("score1"));
		Assert.Equal(800, PlayerPrefs.GetInt("tscores"));
		// After a failed level, Next stays on level 1.
		act("OnClickNextLevel");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void NextLevelSavesAndLoadsIt() {
		playLevel(1);
		act("hit tractor godown", "OnClickNextLevel");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("Level-2", text("levelText"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LuggageOnTheGroundIsGoneTwoSecondsLater() {
		playLevel(1);
		// item5 is still there 111 frames after its hit and gone by 122, past two seconds of 120
		// frames; item4 lies on the cart and stays.
		act("hit item4 Cart", "hit item5 Level1_T1", "wait 110");
		Assert.True(find("item5"));
		act("wait 11");
		Assert.False(find("item5"));
		Assert.True(find("item4"));
	}

	[Fact]
	public void ChainBreaksWhenTheTopIsHit() {
		playLevel(1);
		act("hit tractor_top Level1_T1");
		Assert.True(find("chain_link").GetComponent<HingeJoint2D>().enabled);
		// Only the second tile, named like a copy, breaks the chain.
		act("hit tractor_top Level1_T1(Clone)");
		Assert.False(find("chain_link").GetComponent<HingeJoint2D>().enabled);
	}

	[Fact]
	public void TractorStopsAtTheLevelsEnd() {
		playLevel(1);
		// After the end hit the tractor is kinematic, so the player loop stops moving it and x
		// stays put over 30 frames.
		act("speed 6", "wait 10", "hit tractor end");
		float x = find("tractor").transform.position.x;
		act("wait 30");
		Assert.True(find("tractor").GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(x, find("tractor").transform.position.x);
	}

	[Fact]
	public void CameraFollowsTheTractor() {
		playLevel(1);
		act("speed 6", "wait 60", "speed 0");
		// speed 6 and wait 60 make 61 frames at 6/60, 6.1 units from 0; speed 0 then runs one
		// frame without moving.
		Assert.InRange(find("tractor").transform.position.x, 6, 6.2f);
		Assert.Equal(find("tractor").transform.position.x + 2, find("Main Camera").transform.position.x);
	}
}

/*
 * Plays the level flow through Play's text commands and checks the results: the scene loads and
 * sounds in the text that Do returns, PlayerPrefs values, objects found by name, and
 * Time.timeScale. Each test boots or opens a scene, then feeds it waits, taps, key presses and
 * sent messages. Open boots with the prefs kept, so a test that needs a clean start calls
 * PlayerPrefs.DeleteAll first; Level does this itself. A scene change counts only if it shows in
 * the output of the Do call during which it printed.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	[Fact]
	public void ChoosingAnUnlockedLevelOpensLoadingThenTheLevelAndBackOpensSharkSelection()
	{
		Boot();
		// The first 0.6 s covers the menu, which opens half a second after boot (MenuTests checks
		// this at 0.45 and 0.55 s). Tapping the selector at once picks level 1, the level
		// selection starts on.
		Assert.Contains("scene Loading", Do("wait 0.6", "send menubtns Play", "wait 0.5", "tap HiddenSelector"));
		// 1.05 s after the tap is enough for Loading to open the chosen level.
		Assert.Contains("scene Level1", Do("wait 1.05"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Application.LoadLevel("SharkSelection");
		Assert.Contains("scene SharkSelection", Do("wait 0.5", "tap Back"));
	}

	[Fact]
	public void LevelSelectionLocksLevelsAboveTheUnlockedAndStaysWithin1To15()
	{
		PlayerPrefs.DeleteAll();
		// With nothing unlocked, Prev at level 1 stays there and Next moves to level 2, so the
		// asserts below see a locked level that is above 1.
		Open("SharkSelection", "wait 0.5", "tap PrevButton", "tap NextButton");
		Assert.True(Obj("LevelLock").guiTexture.enabled && Obj("PrevButton").guiTexture.enabled);
		// A locked level cannot be chosen: the tap opens no Loading scene.
		Assert.DoesNotContain("scene Loading", Do("tap HiddenSelector"));
		// Fifteen more taps from level 2 would reach 17 if nothing stopped them; the selection
		// stops at 15, and NextButton is hidden there.
		for (int i = 0; i < 15; i++)
			Do("tap NextButton");
		Assert.False(Obj("NextButton").guiTexture.enabled);
		// Once 15 levels are unlocked, the same selection becomes playable; the result is read
		// from the static Loading.LevelToGo rather than from any output.
		PlayerPrefs.SetInt("LevelsUnlocked", 15);
		Do("tap HiddenSelector");
		Assert.Equal("Level15", Loading.LevelToGo);
		// A fresh open starts on level 1 again, and two Prev taps cannot go below it.
		Open("SharkSelection", "wait 0.5", "tap PrevButton", "tap PrevButton", "tap HiddenSelector");
		Assert.Equal("Level1", Loading.LevelToGo);
	}

	[Fact]
	public void LoadingPulsesTheLoaderThenOpensTheChosenLevel()
	{
		// Set before Open, because Boot does not reset this static.
		Loading.LevelToGo = "Level2";
		Open("Loading", "wait 0.5");
		float alpha = Obj("BG").guiTexture.color.a;
		// Half a second in, the loader's alpha is mid-pulse, somewhere between 0.2 and 0.49.
		Assert.InRange(alpha, 0.2f, 0.49f);
		Assert.Contains("scene Level2", Do("wait 0.6"));
	}

	[Fact]
	public void Level1ShowsTheHelpAfter2SecondsPausedUntilItsOkIsTapped()
	{
		PlayerPrefs.DeleteAll();
		// Level 1 waits 2 s before the help shows, and it pauses the game while it is shown.
		Open("Level1", "wait 2.1");
		Assert.True(Obj("HelpPop").activeInHierarchy);
		Assert.Equal("TASK : Kill 1 people", Obj("TaskText").guiText.text);
		Assert.Equal(0f, Time.timeScale);
		Do("tap HelpOk");
		Assert.False(Obj("HelpPop").activeInHierarchy);
		Assert.Equal(string.Empty, Obj("TaskText").guiText.text);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void OtherLevelsShowTheTaskAfter1SecondAndStayPausedUntilItIsTapped()
	{
		PlayerPrefs.DeleteAll();
		Open("Level3", "wait 1.1");
		// Play.Obj ignores whether an object is active, so null here means Level3 has no
		// HelpObjects at all, not just that they are hidden.
		Assert.Null(Obj("HelpObjects"));
		Assert.Equal("TASK : Kill 3 people", Obj("TaskText").guiText.text);
		// While timeScale is 0, the kill trigger, a 2 s wait and a HelpOk tap leave the game
		// paused and Enemy1 still present. Enemy1 is removed only after TaskPatch restores time
		// and another 0.2 s passes.
		Do("send Enemy1 OnTriggerEnter Player", "wait 2", "tap HelpOk");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Obj("Enemy1"));
		Do("tap TaskPatch", "wait 0.2");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Obj("TaskPatch").activeInHierarchy);
		Assert.Null(Obj("Enemy1"));
	}

	[Fact]
	public void ArrowKeysSwimAndTurnAndSpaceOrTheAttackButtonLeaps()
	{
		Level(2);
		Transform player = Obj("Player").transform;
		Do("hold UpArrow 1");
		// One second of swimming forward from the start lands z between 5 and 13; half a second
		// backward brings it back to between 1 and 6.
		Assert.InRange(player.position.z, 5f, 13f);
		Do("hold DownArrow 0.5");
		Assert.InRange(player.position.z, 1f, 6f);
		Do("hold LeftArrow 1");
		// eulerAngles wraps into 0–360, so a left turn shows as a yaw just under 360: 310–331
		// means 29 to 50 degrees to the left.
		Assert.InRange(player.eulerAngles.y, 310f, 331f);
		Do("hold RightArrow 0.5");
		Assert.InRange(player.eulerAngles.y, 320f, 350f);
		Assert.Contains("sound SHARK JUMP", Do("key Space"));
		Assert.True(Controller.Attacking && Obj("Player").animation.IsPlaying("Jump") && player.position.y > 1f);
		// The attack button does nothing while a leap is under way; 2.1 s later it leaps again.
		Assert.DoesNotContain("SHARK JUMP", Do("touch AttackButn"));
		Assert.Contains("sound SHARK JUMP", Do("wait 2.1", "touch AttackButn"));
	}

	[Fact]
	public void AnObjectOrBallScoresOnceAndABulletCostsHealthAndShrinksTheBar()
	{
		Level(2);
		Do("send Player OnCollisionEnter Crate1");
		int score = PlayerPrefs.GetInt("LevelScore");
		// A crate scores 10, 20 or 30. The pop-up shows the same number, and the crate is knocked
		// upward.
		Assert.Contains(score, new[] { 10, 20, 30 });
		Assert.Equal("+" + score, Obj("ScorePop").guiText.text);
		Assert.True(Obj("Crate1").rigidbody.velocity.y > 0f);
		// Hitting the same crate again adds nothing, and of the two ball hits only one scores, for
		// a gain of 10 to 30.
		Do("send Player OnCollisionEnter Crate1");
		Assert.Equal(score, PlayerPrefs.GetInt("LevelScore"));
		Do("send Player OnCollisionEnter Ball", "send Player OnCollisionEnter Ball");
		Assert.InRange(PlayerPrefs.GetInt("LevelScore") - score, 10, 30);
		Do("send Player OnCollisionEnter Bullet1");
		// One bullet takes health from 100 to 90 and the bullet is removed. The bar width is
		// compared after rounding both values to 3 decimals.
		Assert.Equal(90, Controller.Health);
		Assert.Null(Obj("Bullet1"));
		Assert.Equal(190.8f, Obj("HealthBarFill").guiTexture.pixelInset.width, 3);
	}

	[Fact]
	public void DeathOpensLevelFailAndRetryLetsTheLevelBeCompleted()
	{
		Level(2);
		// Bullets 1 to 9 are nine hits; at 10 each, as shown above for the first, they leave 10
		// health, and nothing loads.
		for (int i = 1; i <= 9; i++)
			Do("send Player OnCollisionEnter Bullet" + i);
		Assert.DoesNotContain("scene", Do("wait 0.1"));
		// The tenth hit brings health to 0, and LevelFail opens during that same command.
		Assert.Contains("scene LevelFail", Do("send Player OnCollisionEnter Bullet10"));
		Assert.True(TimeManager.LevelFailed);
		// A failed level unlocks nothing: the count stays at the 0 that Level's DeleteAll left.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Contains("scene Level2", Do("send LevelFail Retry"));
		Do("wait 1.1", "tap TaskPatch", "send Enemy1 OnTriggerEnter Player", "send Enemy2 OnTriggerEnter Player");
		Assert.Contains("scene LevelComplete", Do("wait 1.5"));
	}

	[Fact]
	public void KillingPeopleScoresCountsAndCompletingUnlocksTheNextLevel()
	{
		Level(2);
		// With Walk disabled and the enemy tilted 30 degrees on z, the check below expects the
		// tilt to be gone after 5 s anyway.
		Obj("Enemy2").GetComponent<Walk>().enabled = false;
		Obj("Enemy2").transform.rotation = Quaternion.Euler(0f, 90f, 30f);
		Do("wait 5");
		Assert.Equal(0f, Obj("Enemy2").transform.eulerAngles.z, 3);
		// Enemy1 walks on its own, so after 5 s it stands between x 11.5 and 12.5.
		Assert.InRange(Obj("Enemy1").transform.position.x, 11.5f, 12.5f);
		string kill = Do("send Enemy1 OnTriggerEnter Player");
		Assert.Contains("sound GuyScream", kill);
		Assert.Contains("sound BLOOD SPLASH", kill);
		Assert.True(Obj("BloodParticle").particleSystem.isPlaying);
		Assert.Equal("+100", Obj("ScorePop").guiText.text);
		Do("wait 0.2");
		Assert.Null(Obj("Enemy1"));
		Assert.Equal("100", Obj("ScoreHUD").guiText.text);
		// After the kill's 0.2 s, the HUD shows the 100 points and one of the level's two people
		// killed.
		Assert.Equal("1/2", Obj("CounterText").guiText.text);
		Assert.Contains("sound GirlScream", Do("send Enemy2 OnTriggerEnter Player"));
		Assert.Contains("sound Congrats", Do("wait 0.2"));
		Assert.Contains("scene LevelComplete", Do("wait 1"));
		// Completing level 2 unlocks up to level 3.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Level(2);
		Do("send Enemy1 OnTriggerEnter Player", "send Enemy2 OnTriggerEnter Player", "wait 0.2");
		Rect next = Obj("NextButton").guiTexture.GetScreenRect();
		// The mouse is placed one pixel inside NextButton's screen rect and held down by setting
		// Input directly. The first run needed a further second to reach LevelComplete; this press
		// brings it within 0.02 s, and unlocking stays at 3.
		Input.mousePosition = new Vector3(next.x + 1f, next.y + 1f, 0f);
		Input.mouseDown = true;
		Assert.Contains("scene LevelComplete", Do("wait 0.02"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void CompletingUnlocksOnlyUpwardAndLevel15LeadsToGameWin()
	{
		Level(2);
		PlayerPrefs.SetInt("LevelsUnlocked", 5);
		Do("send Enemy1 OnTriggerEnter Player", "send Enemy2 OnTriggerEnter Player", "wait 1.5");
		// The unlock count is only ever raised: completing level 2 with 5 already unlocked leaves
		// it at 5.
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
		Level(15);
		// Level 15 has fifteen people, Enemy1 to Enemy15, and killing them all leads to GameWin
		// instead of LevelComplete.
		for (int i = 1; i <= 15; i++)
			Do("send Enemy" + i + " OnTriggerEnter Player");
		Assert.Contains("scene GameWin", Do("wait 1.5"));
	}

	[Fact]
	public void EscapeOrPauseFreezesTheGameAndResumeRetryAndHomeLeaveIt()
	{
		Level(2);
		// Escape toggles the pause: timeScale 0 with the resume menu shown and the pause button
		// hidden, then back again.
		Do("key Escape");
		Assert.True(Time.timeScale == 0f && Obj("ResumeMenuParent").activeInHierarchy && !Obj("Pausemenu").activeInHierarchy);
		Do("key Escape");
		Assert.True(Time.timeScale == 1f && !Obj("ResumeMenuParent").activeInHierarchy && Obj("Pausemenu").activeInHierarchy);
		Do("send pausemenu OnButtonClick Pause");
		Assert.True(Time.timeScale == 0f && Obj("ResumeMenuParent").activeInHierarchy);
		Do("send pausemenu OnButtonClick Resume");
		Assert.True(Time.timeScale == 1f && Obj("Pausemenu").activeInHierarchy);
		Do("send pausemenu OnButtonClick Pause");
		// Retry and Home leave timeScale at 1, so the pause does not carry into the scene they
		// open.
		Assert.Contains("scene Level2", Do("send pausemenu OnButtonClick Retry"));
		Assert.Equal(1f, Time.timeScale);
		Do("send pausemenu OnButtonClick Pause");
		Assert.Contains("scene Menu", Do("send pausemenu OnButtonClick Home"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteAddsScoreAndBonusToTheTotalAndNextOpensTheNextLevel()
	{
		PlayerPrefs.DeleteAll();
		// Level 3, a level score of 200 and a total of 1000 give 1000 + 200 = 1200 before the
		// bonus.
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("LevelScore", 200);
		PlayerPrefs.SetInt("TotalScore", 1000);
		Open("LevelComplete", "wait 0.5");
		// The bonus is the part of the text after the colon; int.Parse accepts the spaces around
		// it.
		int bonus = int.Parse(Obj("BonusScore").guiText.text.Split(':')[1]);
		Assert.Contains(bonus, new[] { 120, 150 });
		// With a bonus of 120 the stored total is 1320, and with 150 it is 1350. The label shows
		// the same number.
		Assert.Equal(1200 + bonus, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal("Total Score  : " + (1200 + bonus), Obj("TotalScore").guiText.text);
		Assert.Equal(0.29f, Obj("ScoreText").transform.position.x, 3);
		Assert.Contains("OpenURL", Do("send LevelComplete More"));
		Assert.Contains("scene Loading", Do("send LevelComplete Next"));
		// Next moves the stored level from 3 to 4 and goes through Loading.
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Contains("scene Level4", Do("wait 1.05"));
		Application.LoadLevel("LevelComplete");
		Assert.Contains("scene Menu", Do("wait 0.1", "send LevelComplete Home"));
	}

	[Fact]
	public void LevelFailRetryReopensTheLevelAndHomeAndMoreWork()
	{
		// Open boots with the prefs kept, so this Level of 5 reaches the LevelFail scene and Retry
		// reopens Level5.
		PlayerPrefs.SetInt("Level", 5);
		Assert.Contains("scene Level5", Open("LevelFail", "wait 0.1", "send LevelFail Retry"));
		Application.LoadLevel("LevelFail");
		Assert.Contains("OpenURL", Do("wait 0.1", "send LevelFail More"));
		Assert.Contains("scene Menu", Do("send LevelFail Home"));
	}

	[Fact]
	public void GameWinShowsItsTextsAt1Point5SecondsAndHomeOpensMenu()
	{
		Open("GameWin", "wait 1.4");
		// The texts are still hidden at 1.4 s and shown by 1.6 s.
		Assert.False(Obj("Win_Matter").activeInHierarchy);
		Do("wait 0.2");
		Assert.True(Obj("Win_Matter").activeInHierarchy && Obj("Win_Matter1").activeInHierarchy);
		Assert.Equal(0.2f, Obj("Board").transform.position.y, 3);
		Assert.Contains("scene Menu", Do("wait 1", "tap Home"));
	}
}

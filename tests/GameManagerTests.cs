/*
 * Drives GameManager through the example's Game class: each test builds a level scene, sends it
 * the same typed commands the console would, and checks panels, HUD texts, Time.timeScale and
 * PlayerPrefs. A wait of n seconds runs about n times 50 frames, and Invoke deadlines are compared
 * with Time.time, which Engine.Frame advances by seconds times timeScale, so while timeScale is 0
 * no delayed call comes due.
 */
using UnityEngine;
using Xunit;

// Each test drives the level as the example does; PlayerPrefs and the statics are shared, so the tests stay in one class.
public class GameManagerTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the shared PlayerPrefs, timeScale
	/// and menu statics before every test.
	/// </summary>
	public GameManagerTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		GuiManager.nextPressed = false;
		GuiManager.LevelComplete = 0;
	}

	[Fact]
	public void StartsALevel()
	{
		// Level 1 shows levels[0]; "00/02" reads as kills so far over kills needed.
		var first = new Game(1, 0).manager;
		Assert.True(first.levels[0].activeSelf);
		Assert.Equal("00/02", first.Enemy.text);
		Assert.True(first.helptext.activeSelf);
		Assert.True(first.joystick.activeSelf);
		Assert.Same(first.groundTelaTexture, first.groundMaterial.mainTexture);

		// Level 21 is index 20 and, with env 1, shows its info text and hides the help and
		// movement controls.
		var info = new Game(21, 1).manager;
		Assert.True(info.levels[20].activeSelf);
		Assert.False(info.levels[0].activeSelf);
		Assert.Equal("00/01", info.Enemy.text);
		Assert.Equal("Kill One Dino by 3 Body shots using any Sniper", info.levelInfoTxt.text);
		Assert.False(info.helptext.activeSelf || info.joystick.activeSelf || info.runbtn.activeSelf || info.houses.activeSelf);
		Assert.Same(info.groundTelaTexture1, info.telaMaterial.mainTexture);
	}

	[Fact]
	public void HudFollowsKillsAndScore()
	{
		var game = new Game(2, 0);
		// Score is the sum of the kill amounts, so 5 plus 7 gives "12"; lastDino only turns true
		// once a single kill is left.
		game.Run("kill 5");
		Assert.False(GameManager.lastDino);
		game.Run("kill 7");
		Assert.Equal("02/03", game.manager.Enemy.text);
		Assert.Equal("12", game.manager.scoreTxt.text);
		Assert.True(GameManager.lastDino);
	}

	[Theory]
	[InlineData("hit 100")]
	[InlineData("fail")]
	public void FailsOnceTwoSecondsLater(string cause)
	{
		var game = new Game(3, 0);
		game.Run("kill 40");
		game.Run(cause);
		// The cause took one frame, so after this wait about 1.92 s have passed; the panel must
		// still be hidden, then appear within the next 0.2 s.
		game.Run("wait 1.9");
		Assert.False(game.manager.failpanel.activeSelf);
		game.Run("wait 0.2");
		Assert.True(game.manager.failpanel.activeSelf);
		Assert.False(game.manager.minimap.activeSelf);
		Assert.Equal("40", game.manager.coinsFailed.text);
		Assert.Equal(0.0001f, Time.timeScale);
		// Reset so the next frames advance game time again; at 0.0001 three seconds of frames
		// would add almost none.
		Time.timeScale = 1f;
		game.Run("wait 3");
		// Coins were cleared, so 1040 is a start of 1000 plus the 40 scored.
		Assert.Equal(1040, PlayerPrefs.GetInt("coins"));
	}

	[Theory]
	[InlineData(1, 0, "mode1")]
	[InlineData(12, 0, "mode2")]
	[InlineData(23, 0, "mode3")]
	[InlineData(1, 1, "mode12")]
	[InlineData(12, 1, "mode22")]
	[InlineData(23, 1, "mode32")]
	[InlineData(10, 0, "mode1")]
	[InlineData(20, 0, "mode2")]
	[InlineData(30, 0, "mode3")]
	[InlineData(10, 1, "mode12")]
	[InlineData(20, 1, "mode22")]
	[InlineData(30, 1, "mode32")]
	public void CompletesOnceAndSavesTheModesProgress(int level, int env, string key)
	{
		PlayerPrefs.SetInt("coins", 500);
		var game = new Game(level, env);
		// Kills of 10 each repeat until the HUD hides, so score is ten times the kills needed.
		while (game.manager.hod.activeSelf)
			game.Run("kill 10");
		game.Run("wait 1.9");
		Assert.False(game.manager.completepanel.activeSelf);
		game.Run("wait 5");
		Assert.True(game.manager.completepanel.activeSelf);
		Assert.False(game.manager.minimap.activeSelf);
		// Levels 1 to 10 save under mode1, 11 to 20 under mode2, 21 to 30 under mode3; env 1 adds
		// a 2. The rows 10, 20 and 30 check each range's top.
		Assert.Equal(level, PlayerPrefs.GetInt(key));
		Assert.Equal(500 + GameManager.score, PlayerPrefs.GetInt("coins"));
		Assert.Equal(GameManager.score.ToString(), game.manager.coinsComplete.text);
	}

	[Fact]
	public void ProgressIsNeverLowered()
	{
		// A stored 5 above the level just completed must stay 5.
		PlayerPrefs.SetInt("mode1", 5);
		var game = new Game(1, 0);
		game.Run("kill 1");
		game.Run("kill 1");
		game.Run("wait 2.1");
		Assert.True(game.manager.completepanel.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("mode1"));
	}

	[Fact]
	public void PauseStopsGameTimeAndResumeGoesOn()
	{
		var game = new Game(1, 0);
		game.Run("pause");
		Assert.True(game.manager.pausepanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		game.Run("resume");
		Assert.False(game.manager.pausepanel.activeSelf);
		Assert.True(game.manager.hod.activeSelf && game.manager.minimap.activeSelf);

		game.Run("pause");
		game.Run("kill 1");
		game.Run("kill 1");
		// Paused time stands still, so three seconds of frames do not reach the completion delay;
		// after resume, 2.1 s do.
		game.Run("wait 3");
		Assert.False(game.manager.completepanel.activeSelf);
		game.Run("resume");
		game.Run("wait 2.1");
		Assert.True(game.manager.completepanel.activeSelf);
	}

	[Fact]
	public void HomeLoadsTheMenuThreeSecondsLater()
	{
		var game = new Game(4, 0);
		game.Run("pause");
		game.Run("home");
		Assert.True(game.manager.loadingpanel.activeSelf);
		// Home must set timeScale back to 1, or the three-second load delay would never come due.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(game.Run("wait 2.9"));
		// Run returns false once scene 1, the menu, is loaded.
		Assert.False(game.Run("wait 0.2"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData("replay")]
	[InlineData("restart")]
	public void ReplayAndRestartLoadTheLevelAgain(string button)
	{
		var game = new Game(5, 0);
		var first = game.manager;
		game.Run("kill 1");
		game.Run(button);
		Assert.True(first.loadingpanel.activeSelf);
		game.Run("wait 2.9");
		// Until the load fires the same manager stays; Frame then rebuilds the scene with a new
		// one.
		Assert.Same(first, game.manager);
		Assert.True(game.Run("wait 0.2"));
		Assert.NotSame(first, game.manager);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("00/10", game.manager.Enemy.text);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(15, 2)]
	[InlineData(25, 3)]
	public void NextTellsTheMenuTheMode(int level, int mode)
	{
		// Levels 1, 15 and 25 fall in modes 1, 2 and 3.
		var game = new Game(level, 0);
		game.Run("next");
		Assert.True(game.manager.loadingpanel.activeSelf);
		Assert.False(game.Run("wait 3.1"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(GuiManager.nextPressed);
		Assert.Equal(mode, GuiManager.LevelComplete);
	}

	[Fact]
	public void CloseHidesTheHelp()
	{
		var game = new Game(11, 0);
		Assert.True(game.manager.helptext.activeSelf);
		game.Run("close");
		Assert.False(game.manager.helptext.activeSelf);
		Assert.False(game.manager.nextbtn.GetComponent<Animator>().playing);
	}

	[Fact]
	public void AnUnknownButtonChangesNothing()
	{
		var game = new Game(1, 0);
		var before = game.State();
		// An unknown name still costs one frame, yet must leave the state text unchanged.
		game.Run("bogus");
		Assert.Equal(before, game.State());
	}
}

/*
 * Checks GameMenu through Player's helpers by comparing the one-line State text, counting ad
 * requests in captured console output and reading the preferences file. The constructor deletes
 * that file and redirects the console before each test, so values saved and ads asked for in
 * earlier tests do not count.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Player;

public class GameMenuTests
{
	StringWriter log = new StringWriter();

	public GameMenuTests()
	{
		File.Delete(PlayerPrefs.FileName);
		Console.SetOut(log);
	}

	/// <summary>
	/// Counts matches of the ad name in all output since the constructor, where the ShowAds stub
	/// prints one line for each request.
	/// </summary>
	int Asked(string ad)
	{
		return Regex.Matches(log.ToString(), ad).Count;
	}

	static string Frame(GameMenu menu, string line)
	{
		return State(Player.Frame(menu, line));
	}

	[Fact]
	public void StartShowsGameplayAndClearsTheFlags()
	{
		GameMenu.Gameover = GameMenu.GameComplete = true;
		Time.timeScale = 0;
		GameMenu menu = LoadScene("Level1.2");
		Assert.Equal("Level1.2 time=1 GamePlay car |||", State(menu));
		Assert.False(GameMenu.Gameover || GameMenu.GameComplete);
		Assert.Equal(1, Asked("banner"));
	}

	[Fact]
	public void EscapePausesOnceAndResumeUndoesIt()
	{
		GameMenu menu = LoadScene("Level1.2");
		Frame(menu, "esc");
		// The second esc must change nothing and must not ask for a second interstitial.
		Assert.Equal("Level1.2 time=0 PausePanel |0||", Frame(menu, "esc"));
		Assert.Equal(1, Asked("interstitial"));
		Assert.Equal("Level1.2 time=1 GamePlay car |0||", Frame(menu, "OnClickResume"));
		Assert.Contains("PausePanel", Frame(menu, "esc"));
	}

	[Fact]
	public void RestartLoadsTheSameSceneAgain()
	{
		// Loading another scene first means Level1.5 is not the only name in the scene list.
		LoadScene("Level1.1");
		GameMenu menu = LoadScene("Level1.5");
		menu.SendMessage("OnClickPause");
		menu.SendMessage("OnClickRestart");
		Assert.True(Application.levelWasLoaded);
		Assert.Equal("Level1.5 time=1 PausePanel |||", State(menu));
	}

	[Fact]
	public void HomeAndLevelsLeaveTheLevel()
	{
		GameMenu menu = LoadScene("Level1.2");
		menu.SendMessage("OnClickHome");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(1, Asked("interstitial"));
		menu.SendMessage("OnClickLevels");
		Assert.Equal("World1", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelLoadsTheLevelAfterPlayLevel()
	{
		// Under de-DE, numbers format with a comma, so expecting "1.3" checks that the saved level
		// name does not follow the current culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		PlayerPrefs.SetString("PlayLevel", "1.2");
		LoadScene("Level1.2").SendMessage("OnNextClick");
		Assert.Equal("Level1.3", Application.loadedLevelName);
		Assert.Equal("1.3", PlayerPrefs.GetString("PlayLevel"));
	}

	[Fact]
	public void GameOverShowsScoreAndKeepsTheBest()
	{
		GameMenu menu = LoadScene("Level1.2");
		PlayerPrefs.SetInt("BestScore", 30);
		PlayerPrefs.SetInt("Score", 40);
		// With best 30 and score 40, all three texts show 40; after score 25, the best text stays
		// at 40.
		Assert.Equal("Level1.2 time=0 OverPanel |40|40|40", Frame(menu, "crash"));
		Assert.Equal(1, Asked("interstitial"));
		PlayerPrefs.SetInt("Score", 25);
		Assert.Equal("Level1.2 time=0 OverPanel |25|25|40", Frame(menu, "crash"));
	}

	[Fact]
	public void CompleteShowsOnceAndUnlocksTheNextLevelOfTheWorld()
	{
		Assert.Equal("Level1.3 time=0 car CompletePanel |0||", Frame(LoadScene("Level1.3"), "finish"));
		Assert.False(GameMenu.GameComplete);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1:4", 0));
		Frame(LoadScene("Level1.9"), "finish");
		// Finishing Level1.9 must unlock nothing after it, so the default of -1 comes back.
		Assert.Equal(-1, PlayerPrefs.GetInt("Level1:10", -1));
	}

	[Fact]
	public void UpdateShowsTheScore()
	{
		Assert.Contains("|7|", Frame(LoadScene("Level1.2"), "score 7"));
	}
}

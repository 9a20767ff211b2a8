// The start: plays the engine's part for GameMenu from a console, one frame for each line read.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static GameMenu LoadScene(string name)
	{
		Application.LoadLevel(name);
		// Clears the flag LoadLevel just set, so Frame reacts only to loads that the menu itself
		// asks for later.
		Application.levelWasLoaded = false;
		GameMenu menu = new GameMenu
		{
			GamePlay = new GameObject("GamePlay"),
			car = new GameObject("car"),
			PausePanel = new GameObject("PausePanel"),
			CompletePanel = new GameObject("CompletePanel"),
			OverPanel = new GameObject("OverPanel"),
			Showcore = new Text(),
			showgoscore = new Text(),
			showbestscore = new Text(),
			ads = new ShowAds()
		};
		menu.SendMessage("Start");
		return menu;
	}

	public static string State(GameMenu menu)
	{
		GameObject[] objects = { menu.GamePlay, menu.car, menu.PausePanel, menu.CompletePanel, menu.OverPanel };
		// Prints the scene, the time scale, the names of active objects in a fixed order, then the
		// three texts between bars; null texts print as nothing, giving for example "Level1.2
		// time=1 GamePlay car |||".
		return Application.loadedLevelName + " time=" + Time.timeScale + string.Concat(objects.Where(o => o.activeSelf).Select(o => " " + o.name))
			+ " |" + menu.Showcore.text + "|" + menu.showgoscore.text + "|" + menu.showbestscore.text;
	}

	public static GameMenu Frame(GameMenu menu, string line)
	{
		// Escape is down only in a frame whose line is "esc"; every other line releases it.
		Input.keyHeld = line == "esc" ? KeyCode.Escape : (KeyCode?)null;
		GameMenu.Gameover |= line == "crash";
		GameMenu.GameComplete |= line == "finish";
		if (line.StartsWith("score "))
		{
			// For example, "score 7" stores 7; anything after the space that is not a number
			// throws.
			PlayerPrefs.SetInt("Score", int.Parse(line.Substring(6)));
		}
		else if (!new[] { "esc", "crash", "finish" }.Contains(line))
		{
			// Any other line is sent to the menu as a method name, such as OnClickResume.
			menu.SendMessage(line);
		}
		if (Application.levelWasLoaded)
		{
			// A load of a scene that is not a level, such as Main Menu, ends the run with null; a
			// level load gets a fresh menu before Update runs.
			if (!Application.loadedLevelName.StartsWith("Level"))
			{
				return null;
			}
			menu = LoadScene(Application.loadedLevelName);
		}
		menu.SendMessage("Update");
		return menu;
	}

	static void Main(string[] args)
	{
		string level = args.Length > 0 ? args[0] : "1.1";
		PlayerPrefs.SetString("PlayLevel", level);
		GameMenu menu = LoadScene("Level" + level);
		string line;
		while (menu != null && (line = Console.ReadLine()) != null)
		{
			menu = Frame(menu, line);
			Console.WriteLine(menu == null ? "Loaded " + Application.loadedLevelName : State(menu));
		}
	}
}

// Stand-in for the Unity engine, not rebuilt: only the members that GameMenu and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		public void SendMessage(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				print("SendMessage " + methodName + " has no receiver!");
				return;
			}
			method.Invoke(this, null);
		}
	}

	public class GameObject
	{
		public string name;
		/// <summary>
		/// A new object starts inactive in this stub, unlike Unity, where a new GameObject is
		/// active.
		/// </summary>
		public bool activeSelf;

		public GameObject(string name)
		{
			this.name = name;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static KeyCode? keyHeld;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyHeld == key;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		static List<string> scenes = new List<string>();
		public static string loadedLevelName;
		public static int loadedLevel;
		public static bool levelWasLoaded;

		/// <summary>
		/// Any name is accepted and only recorded, unlike Unity, which loads the scene and refuses
		/// names missing from its build.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (!scenes.Contains(name))
			{
				scenes.Add(name);
			}
			loadedLevelName = name;
			loadedLevel = scenes.IndexOf(name);
			levelWasLoaded = true;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(scenes[index]);
		}
	}

	public static class PlayerPrefs
	{
		public const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			return (File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0]).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]);
		}

		public static string GetString(string key)
		{
			string value;
			return Load().TryGetValue(key, out value) ? value : "";
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value = GetString(key);
			return value == "" ? defaultValue : int.Parse(value);
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(FileName, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
}

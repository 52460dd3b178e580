// Stand-in for the Unity 4 engine's static services that the scripts call: Application, Screen, Input,
// Time, PlayerPrefs and the immediate-mode GUI. What lies off the screen (a URL opened, the app quitting)
// is told in one line on standard output; PlayerPrefs keeps its values in a key=value file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		Android
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Application
	{
		internal static int pendingLevel = -1;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The stand-in runs as the phone build.
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		// The scene is replaced at the end of the frame, as in Unity.
		public static void LoadLevel(int index)
		{
			pendingLevel = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			PlayerLoop.quit = true;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Input
	{
		internal static Vector2? tap;
		internal static bool escape;

		public static bool GetKeyUp(KeyCode key)
		{
			return key == KeyCode.Escape && escape;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		// Scaled seconds since the start.
		public static float time { get; internal set; }

		public static float deltaTime
		{
			get { return PlayerLoop.step * timeScale; }
		}
	}

	// Values kept by key; Save writes them to PlayerPrefs.txt in the working directory, read back at the next start.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = Read();

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> read = new Dictionary<string, string>();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int equals = line.IndexOf('=');
					if (equals > 0)
					{
						read[line.Substring(0, equals)] = line.Substring(equals + 1);
					}
				}
			}
			return read;
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	// Immediate-mode GUI: each call is recorded for the frame, and a button takes the frame's tap when
	// its rect holds it, so no later button sees the same tap.
	public static class GUI
	{
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			PlayerLoop.Draw("Button", position, style.name, text);
			if (Input.tap.HasValue && position.Contains(Input.tap.Value))
			{
				Input.tap = null;
				return true;
			}
			return false;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			PlayerLoop.Draw("Label", position, style.name, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			PlayerLoop.Draw("DrawTexture", position, image.name, "");
		}
	}
}

// The host's part of the game, which Unity's editor and player do on the phone: builds scenes 0 to 6
// as the editor's scenes hold them, fills the missing art with blank placeholders named after their
// fields, and feeds typed commands to the engine stand-in's loop, printing the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
	const string usage = "commands: tap X Y, escape, wait SECONDS, kill, send METHOD, quit";

	// Scene 0 is the menu; 1 to 6 are the levels, level 4 the one named newLEvel with six stags.
	public static string Load(int level)
	{
		if (level == 0)
		{
			GameObject menu = new GameObject("MainMenu");
			menu.AddComponent<AudioSource>();
			Art(menu.AddComponent<MainMenu>());
			new GameObject("MediationADS").AddComponent<MediationADS>();
			return "MainMenu";
		}
		GameObject player = new GameObject("Player");
		GunHanddle gun = player.AddComponent<GunHanddle>();
		gun.sniperBrown = new GameObject("sniperBrown");
		gun.sniperBrown.transform.parent = player.transform;
		gun.mSixteen = new GameObject("mSixteen");
		gun.mSixteen.transform.parent = player.transform;
		gun.mSixteen.SetActive(false);
		GameObject herd = new GameObject("herd");
		int stags = level == 5 ? 8 : level == 4 ? 6 : 5;
		for (int i = 1; i <= stags; i++)
		{
			new GameObject("stag" + i).transform.parent = herd.transform;
		}
		GamePlayGUI gui = new GameObject("GamePlayGUI").AddComponent<GamePlayGUI>();
		Art(gui);
		gui.myTimer = 60;
		gui.EnemyCollection = new GameObject[] { herd };
		gui.fpsController = player.AddComponent<FPSController>();
		gui.fpsInputController = player.AddComponent<FPSInputController>();
		gui.gunHandle = gun;
		return level == 4 ? "newLEvel" : "Level" + level;
	}

	static void Art(MonoBehaviour behaviour)
	{
		foreach (FieldInfo field in behaviour.GetType().GetFields())
		{
			Type type = field.FieldType;
			if (type == typeof(GUISkin) || type == typeof(GUIStyle) || type == typeof(AudioClip) || typeof(Texture).IsAssignableFrom(type))
			{
				UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(type);
				art.name = field.Name;
				GUISkin skin = art as GUISkin;
				if (skin != null)
				{
					skin.customStyles = Enumerable.Range(0, 39).Select(i => new GUIStyle { name = i.ToString() }).ToArray();
				}
				field.SetValue(behaviour, art);
			}
		}
	}

	// Stands in for a shot, which these scripts don't hold: one stag of the level's herd is gone.
	public static void Kill()
	{
		GamePlayGUI gui = UnityEngine.Object.FindObjectOfType<GamePlayGUI>();
		if (gui != null && gui.EnemyCollection[0].transform.childCount > 0)
		{
			Transform herd = gui.EnemyCollection[0].transform;
			UnityEngine.Object.Destroy(herd.GetChild(herd.childCount - 1).gameObject);
			deathCounter.deadStag++;
		}
	}

	// Calls a public method on the scene's behaviours, as the scene's buttons would.
	public static void Send(string method)
	{
		foreach (MonoBehaviour behaviour in PlayerLoop.Behaviours())
		{
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (found != null)
			{
				found.Invoke(behaviour, null);
			}
		}
	}

	static void Print()
	{
		Console.WriteLine("level " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
		foreach (PlayerLoop.Drawn call in PlayerLoop.drawn)
		{
			Console.WriteLine("  " + call);
		}
		Console.WriteLine("active: " + string.Join(", ", PlayerLoop.objects.Where(o => o.activeSelf).Select(o => o.name)));
	}

	static void Main()
	{
		PlayerLoop.loader = Load;
		PlayerLoop.Load(0);
		PlayerLoop.Frame(null, false);
		Print();
		Console.WriteLine(usage);
		string line;
		float x, y;
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (word.Length == 0 ? "" : word[0])
			{
				case "tap" when word.Length == 3 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(word[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y):
					PlayerLoop.Frame(new Vector2(x, y), false);
					break;
				case "escape":
					PlayerLoop.Frame(null, true);
					break;
				case "wait" when word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x):
					for (int frame = 1; frame < x / PlayerLoop.step && !PlayerLoop.quit; frame++)
					{
						PlayerLoop.Frame(null, false);
					}
					break;
				case "kill":
					Kill();
					break;
				case "send" when word.Length == 2:
					Send(word[1]);
					break;
				case "quit":
					return;
				default:
					Console.WriteLine(usage);
					continue;
			}
			// One more frame, so the screen shows what the command did.
			PlayerLoop.Frame(null, false);
			Print();
		}
	}
}

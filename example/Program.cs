// The console start of the game. It does the engine's part: it builds each scene's objects with
// the scripts' public fields set as Unity's inspector would, runs the frames and presses the
// buttons that a player types, one command a line, printing the screen after each.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static bool quit;

	static Program()
	{
		PlayerLoop.AddScene("MainMenu", MainMenu);
		PlayerLoop.AddScene("Scenes", () => new GameObject("ScenesManager").AddComponent<ScenesManager>());
		PlayerLoop.AddScene("LevelsCity", () => Locks(new GameObject("LevelManager").AddComponent<LevelManager>(), "lvl0"));
		PlayerLoop.AddScene("LevelsAirPort", () => Locks(new GameObject("Airport").AddComponent<Airport>(), "lvl01"));
		PlayerLoop.AddScene("Level1", () => Level("Bus", "Player"));
		PlayerLoop.AddScene("Level2", () => Level("Car", "Player2"));
		Application.quitting += () => quit = true;
	}

	public static void Main()
	{
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Start()
	{
		quit = false;
		PlayerLoop.Load(0);
		PlayerLoop.Frame(1f / 30);
		Console.WriteLine(Screen());
	}

	/// <summary>
	/// A button's name, "wait S", "key Escape" or "drive NAME".
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		try
		{
			if (words[0] == "wait")
			{
				double frames = Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30);
				for (int i = 0; i < frames; i++)
				{
					PlayerLoop.Frame(1f / 30);
				}
			}
			else if (words[0] == "key")
			{
				PlayerLoop.keys.Add(Enum.Parse<KeyCode>(words[1]));
				Step();
				PlayerLoop.keys.Clear();
			}
			else if (words[0] == "drive")
			{
				Car().transform.position = PlayerLoop.objects.Find(o => o.name == words[1]).transform.position;
				Step();
			}
			else
			{
				Press(words[0]);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
		}
		Console.WriteLine(Screen());
	}

	/// <summary>
	/// The first script of the scene with a public method of that name gets the press, unless an
	/// active lock lies over the button.
	/// </summary>
	static void Press(string button)
	{
		if (PlayerLoop.objects.Exists(o => o.activeSelf && o.name == button + " lock"))
		{
			Console.WriteLine(button + " is locked");
			return;
		}
		foreach (GameObject o in PlayerLoop.objects)
		{
			foreach (MonoBehaviour script in o.components.FindAll(c => c is MonoBehaviour))
			{
				MethodInfo method = script.GetType().GetMethod(button, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (method != null && method.GetParameters().Length == 0)
				{
					PlayerLoop.Send(script, button);
					Step();
					return;
				}
			}
		}
		Console.WriteLine("no button " + button);
	}

	/// <summary>
	/// One frame, and the new scene's first frame when it loads one.
	/// </summary>
	static void Step()
	{
		if (PlayerLoop.Frame(1f / 30))
		{
			PlayerLoop.Frame(1f / 30);
		}
	}

	static GameObject Car()
	{
		return GameObject.FindWithTag("Player") ?? GameObject.FindWithTag("Player2");
	}

	static string Screen()
	{
		string screen = Application.loadedLevelName + ": " + string.Join(", ", PlayerLoop.objects.FindAll(o => o.activeSelf).ConvertAll(o => o.name));
		GameObject car = Car();
		if (car != null)
		{
			screen += "; " + car.name + " at " + car.transform.position;
		}
		return screen;
	}

	/// <summary>
	/// Panels and sounds start inactive.
	/// </summary>
	static GameObject Hidden(string name)
	{
		GameObject o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	static void MainMenu()
	{
		Main main = new GameObject("Main").AddComponent<Main>();
		main.QuitPanel = Hidden("QuitPanel");
		main.loadingScreen = Hidden("loadingScreen");
	}

	/// <summary>
	/// The lock fields lvl..2 to lvl..16 hold overlays named after the buttons Level02..Level16.
	/// </summary>
	static void Locks(MonoBehaviour menu, string field)
	{
		for (int n = 2; n <= 16; n++)
		{
			menu.GetType().GetField(field + n).SetValue(menu, new GameObject("Level" + n.ToString("00") + " lock"));
		}
	}

	/// <summary>
	/// A level scene; the city's car also has the crash script, the camera and an obstacle.
	/// </summary>
	static void Level(string carName, string carTag)
	{
		bool city = carTag == "Player";
		GameObject car = new GameObject(carName);
		car.tag = carTag;
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		GameObject crashedPanel = Hidden("CarCrashedPanel");
		if (city)
		{
			GameObject cam = new GameObject("Main Camera");
			cam.transform.position = new Vector3(0, 5, -10);
			cam.AddComponent<RCCCarCamera>();
			cam.AddComponent<RCCCamManager>();
			CarCrashed crashed = car.AddComponent<CarCrashed>();
			crashed.Cam = cam.AddComponent<Camera>();
			crashed.carCrashedPanel = crashedPanel;
			crashed.LevelFailSound = Hidden("LevelFailSound");
		}
		Transform[] spawns = new Transform[17];
		Transform[] goals = new Transform[17];
		for (int i = 0; i < 17; i++)
		{
			spawns[i] = Hidden("Spawn" + i).transform;
			spawns[i].position = new Vector3(100 * i, 0, 0);
			goals[i] = Hidden("Goal" + i).transform;
			goals[i].position = new Vector3(100 * i, 0, 50);
		}
		GameObject goal = new GameObject("LevelComplete");
		goal.AddComponent<Collider>();
		GameObject arrow = new GameObject("Arrow");
		GameObject panel = Hidden("levelCompletePanel");
		GameObject fail = Hidden("levelFail");
		GameObject sound = Hidden("levelCompleteSound");
		GameObject loading = Hidden("loadingScreen");
		foreach (GameObject o in new GameObject[] { goal, arrow })
		{
			GameManager manager = o.AddComponent<GameManager>();
			manager.arrowScript = o == arrow;
			manager.levelCompletePanel = panel;
			manager.levelFail = fail;
			manager.levelCompleteSound = sound;
			manager.loadingScreen = loading;
			manager.respawnPoint = spawns;
			manager.levelCompletePoint = goals;
		}
		Navigator navigator = new GameObject("Navigator").AddComponent<Navigator>();
		navigator.TimeUpPanel = Hidden("TimeUpPanel");
		navigator.CarCrashedPanel = crashedPanel;
		navigator.PausePanel = Hidden("PausePanel");
		navigator.QuitPanel = Hidden("QuitPanel");
		if (city)
		{
			GameObject obstacle = new GameObject("Obstacle");
			obstacle.tag = "Obstacle";
			obstacle.AddComponent<Collider>();
			obstacle.transform.position = new Vector3(0, 0, -100);
		}
	}
}

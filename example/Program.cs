// The start: plays the Unity engine's part for the scripts in src/. It makes each scene's objects as
// the editor's scenes hold them, starts their scripts, and runs one frame a typed command, then
// prints what a player would see that changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Launch, then one frame a command until the input ends or the game quits
Engine.Start();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	Engine.Command(line);
}

public static class Engine
{
	public static bool quit;

	// What each object showed after the last command
	private static Dictionary<object, string> shown = new Dictionary<object, string>();
	// The objects of the scene being made, by name
	private static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	static Engine()
	{
		// The build list, in the order EndLevel's Next button relies on
		Application.levels = new[] { "Boot", "MainMenu", "Level1", "Level2", "Level3" };
		Application.makeLevel = MakeLevel;
		Application.quitting += () => quit = true;
	}

	// Launches the game: the first scene of the build list loads
	public static void Start()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		quit = false;
		shown.Clear();
		Application.Boot();
		Show();
	}

	// Runs one typed command as one frame
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length == 2 ? words[1] : "";
		float seconds = 0;
		switch (words.Length == 2 ? words[0] : "")
		{
			case "press":
				// A button calling that script's public handler in the loaded scene
				string[] handler = argument.Split('.');
				MonoBehaviour script = Object.FindObjectsOfType<MonoBehaviour>(false).FirstOrDefault(s => s.GetType().Name == handler[0]);
				MethodInfo method = handler.Length == 2 ? script?.GetType().GetMethod(handler[1], Type.EmptyTypes) : null;
				if (method == null)
				{
					Console.WriteLine("no button " + argument + " in " + Application.loadedLevelName);
					return;
				}
				method.Invoke(script, null);
				break;
			case "key":
				// The key goes down for one frame
				if (!Enum.TryParse(argument, out Input.keyDown))
				{
					Console.WriteLine("no key " + argument);
					return;
				}
				break;
			case "wait":
				// One frame of that many seconds
				if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
				{
					Console.WriteLine("not a number of seconds: " + argument);
					return;
				}
				break;
			case "enter":
				// The player walks into that object's trigger
				GameObject player = GameObject.Find("FPSController");
				GameObject target = GameObject.Find(argument);
				if (player == null || target == null)
				{
					Console.WriteLine("no " + argument + " for the player to enter in " + Application.loadedLevelName);
					return;
				}
				target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
				break;
			default:
				Console.WriteLine("unknown command: " + line + " (press SCRIPT.METHOD, key Escape, wait SECONDS, enter OBJECT)");
				return;
		}
		Frame(seconds);
		Show();
	}

	// One frame: Update on every enabled script of an active object, then the level asked for loads
	private static void Frame(float seconds)
	{
		Time.unscaledDeltaTime = seconds;
		foreach (Transform transform in Object.FindObjectsOfType<Transform>(false))
		{
			transform.gameObject.SendMessage("Update");
		}
		Input.keyDown = KeyCode.None;
		Application.EndOfFrame();
	}

	// Makes a scene's objects as the editor's scene holds them
	private static void MakeLevel(string level)
	{
		made.Clear();
		if (level == "Boot")
		{
			Make("AdMob", typeof(AdMobScript));
			Make("SoundTrack");
			Make("Awake", typeof(Awake));
		}
		else if (level == "MainMenu")
		{
			Make("MainMenu", typeof(MainMenu));
			Make("SoundButton", typeof(Canvas), typeof(Sound));
		}
		else
		{
			// The three levels are laid out alike
			Make("FPSController", typeof(Player), typeof(Collider)).tag = "Player";
			Make("SoundButton", typeof(Canvas), typeof(Sound));
			Make("MapMenu", typeof(Canvas));
			Make("Key", typeof(KeyPickUp), typeof(ItemRotator));
			Make("ExitDoor", typeof(ExitDoor), typeof(Animation));
			for (int i = 1; i <= 4; i++)
			{
				Make("Map" + i, typeof(MapPickUp), typeof(ItemRotator)).GetComponent<MapPickUp>().MapNumber = i;
			}
			Make("EndLevelTrigger", typeof(EndLevel));
		}

		// Every public field of the scripts refers to the scene's object of its name, made with the
		// component that the field's type asks for; each clip is named after its field
		foreach (MonoBehaviour script in made.Values.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
		{
			foreach (FieldInfo field in script.GetType().GetFields())
			{
				// A pickup's Map and the door's animation are their own objects; the Maps canvas is on MapMenu
				string name = field.Name == "Map" || field.Name == "Door" ? script.name : field.Name == "Maps" ? "MapMenu" : field.Name;
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(script, new AudioClip { name = field.Name });
				}
				else if (field.FieldType == typeof(GameObject))
				{
					field.SetValue(script, Make(name));
				}
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
				{
					field.SetValue(script, Make(name, field.FieldType).GetComponent(field.FieldType));
				}
			}
		}
	}

	// The scene's object of that name with those components, made when missing
	private static GameObject Make(string name, params Type[] types)
	{
		if (!made.TryGetValue(name, out GameObject gameObject))
		{
			made[name] = gameObject = new GameObject(name);
		}
		foreach (Type type in types.Where(t => gameObject.GetComponent(t) == null))
		{
			gameObject.AddComponent(type);
		}
		return gameObject;
	}

	// Prints what a player would see that changed since the last command, a line an object
	private static void Show()
	{
		Dictionary<object, string> now = new Dictionary<object, string>
		{
			{ "scene", "scene " + Application.loadedLevelName },
			{ "time", "time scale " + Time.timeScale },
			{ "sound", "sound " + (AudioListener.pause ? "paused" : "on") }
		};
		foreach (Transform transform in Object.FindObjectsOfType<Transform>(true))
		{
			now[transform.gameObject] = Describe(transform.gameObject);
		}
		foreach (KeyValuePair<object, string> pair in now.Where(p => !shown.ContainsKey(p.Key) || shown[p.Key] != p.Value))
		{
			Console.WriteLine(pair.Value);
		}
		shown = now;
	}

	// An object's line: shown or not, and what its canvas, text, button, image and rotation show
	private static string Describe(GameObject gameObject)
	{
		string text = gameObject.name + ": " + (gameObject.activeSelf ? "shown" : "hidden");
		foreach (Component component in gameObject.GetComponents<Component>())
		{
			text += component switch
			{
				Canvas canvas => canvas.enabled ? ", canvas shown" : ", canvas hidden",
				Text label => ", text \"" + label.text + "\"",
				Button button => button.interactable ? ", unlocked" : ", locked",
				Image image => (image.enabled ? ", image shown" : ", image hidden") + " alpha " + image.canvasRenderer.GetAlpha(),
				Transform transform when !transform.eulerAngles.Equals(new Vector3()) => ", rotation " + transform.eulerAngles,
				_ => ""
			};
		}
		return text;
	}
}

// Stand-in for the Unity engine's Application, Time and Input: scene loads at the end of a frame,
// the time scale and the key pressed this frame. The start (example/) sets the build list and
// makes each scene's objects, as the editor's scenes would.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// The build list and what makes a scene's objects, set by the start
		public static string[] levels = new string[0];
		public static Action<string> makeLevel;

		public static int loadedLevel = -1;
		public static string loadedLevelName = "";
		public static event Action quitting;

		private static int levelToLoad = -1;

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(levels, name), name);
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(index, index.ToString());
		}

		private static void LoadLevel(int index, string asked)
		{
			// A level not in the build list loads nothing
			if (index < 0 || index >= levels.Length)
			{
				Console.WriteLine("error: level " + asked + " is not in the build list");
				return;
			}
			levelToLoad = index;
		}

		public static void Quit()
		{
			quitting?.Invoke();
		}

		// Starts the program afresh: no objects, time running, sound on, prefs read from their
		// file, then the first level of the build list
		public static void Boot()
		{
			GameObject.objects.Clear();
			Time.timeScale = 1;
			AudioListener.pause = false;
			PlayerPrefs.Load();
			LoadLevel(0);
			EndOfFrame();
		}

		// Loads the level asked for during the frame, as the engine does at the frame's end
		public static void EndOfFrame()
		{
			while (levelToLoad >= 0)
			{
				// Every object not kept is destroyed
				loadedLevel = levelToLoad;
				loadedLevelName = levels[loadedLevel];
				levelToLoad = -1;
				GameObject.objects.RemoveAll(o => !o.kept);

				// The new scene is made, then each of its scripts started
				int made = GameObject.objects.Count;
				makeLevel(loadedLevelName);
				foreach (GameObject gameObject in GameObject.objects.Skip(made).ToArray())
				{
					gameObject.SendMessage("Start");
				}
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		// The frame's seconds, set by the start
		public static float unscaledDeltaTime;

		public static float deltaTime
		{
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		// The key that went down this frame, set by the start
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}
}

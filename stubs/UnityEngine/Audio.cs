// Stand-in for the Unity engine's sound and animation: no sound device, so each clip or animation
// played prints one line naming it.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		// Mutes every source at once
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play()
		{
			Console.WriteLine("sound " + clip.name + (AudioListener.pause ? " (muted)" : ""));
		}
	}

	public class Animation : Behaviour
	{
		public void Play(string animation)
		{
			Console.WriteLine("animation " + animation);
		}
	}
}

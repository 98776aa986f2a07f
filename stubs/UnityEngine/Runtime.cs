// Stand-in for the Unity engine's runtime services (not Unity itself): input set by the host for
// one frame, time, logging, application, in-memory PlayerPrefs, random numbers, audio and
// particle effects that print what they play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		LeftArrow,
		RightArrow
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static bool mouseDown;
		public static Vector3 mousePosition;

		public static bool GetKeyDown (KeyCode key) => keys.Contains (key);
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;

		/// <summary>The host's key press, seen during the next frame.</summary>
		public static void PressKey (KeyCode key) => keys.Add (key);

		/// <summary>The host's touch at a scene position, seen during the next frame.</summary>
		public static void Tap (Vector3 position)
		{
			mousePosition = position;
			mouseDown = true;
		}

		internal static void Clear ()
		{
			keys.Clear ();
			mouseDown = false;
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.Error.WriteLine (message);
		public static void LogError (object message) => Console.Error.WriteLine ("error: " + message);
	}

	public static class Application
	{
		public static event Action quitting;

		public static void OpenURL (string url) => Console.WriteLine ("[open] " + url);
		public static void Quit () => quitting?.Invoke ();
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static bool HasKey (string key) => ints.ContainsKey (key);
		public static int GetInt (string key, int defaultValue = 0) => ints.TryGetValue (key, out int v) ? v : defaultValue;
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random ();

		/// <summary>min included, max excluded.</summary>
		public static int Range (int min, int max) => max > min ? rng.Next (min, max) : min;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("[sound] " + clip?.name);
	}

	public class ParticleSystem : Component
	{
		public void Play () => Console.WriteLine ("[effect] " + name);
	}
}

// Stand-in for the game engine (not the engine): time, input, saved values, scenes, sound and the small types.
// Sound and vibration are devices here: each prints one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	// The caller sets the keys, the mouse and the tilt; keys pressed count for one frame.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouseHeld;
		public static Vector3 mousePosition, acceleration;
		public static void PressKey(KeyCode key) => keys.Add(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetButton(string name) => name == "Fire1" && mouseHeld;
	}

	// Kept in memory; a missing key, or one of another type, gives the default.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
		public static IEnumerable<KeyValuePair<string, object>> All => saved;
		static T Get<T>(string key, T defaultValue) => saved.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => saved[key] = value;
		public static void SetFloat(string key, float value) => saved[key] = value;
		public static void SetString(string key, string value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	// A load happens at the end of the frame.
	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		public static void LoadLevel(string name) => Engine.pending = name;
		public static void LoadLevel(int index) => LoadLevel(Engine.order[index]);
		public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { level = name };
	}

	// Progress rises by 0.1 a frame to 0.9; the frame after, the scene switches.
	public class AsyncOperation
	{
		internal string level;
		internal int steps;
		public bool isDone { get; internal set; }
		public float progress => isDone ? 1 : Math.Min(steps, 9) / 10f;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() => PlayClipAtPoint(clip, transform.position, volume);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) =>
			Console.WriteLine(FormattableString.Invariant($"sound: {(clip ? clip.name : "none")} volume {volume}"));
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("vibrate");
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => values[name] = value;
		public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;
		public void SetInteger(string name, int value) => values[name] = value;
		public int GetInteger(string name) => values.TryGetValue(name, out var v) ? (int)v : 0;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}
}

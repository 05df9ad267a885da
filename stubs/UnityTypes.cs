// Stand-in for Unity's plain types (UnityEngine, UnityEngine.UI): time, input, prefs, audio, maths,
// physics and GUI flags, with only the members that the game's scripts call. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode down;

		public static bool GetKeyDown (KeyCode key)
		{
			return key == down;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Kept in memory; once the host names a file, it is read here and written by Save().
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();
		static string file;

		public static void UseFile (string path)
		{
			file = path;
			if (File.Exists (path))
				foreach (var line in File.ReadAllLines (path)) {
					var pair = line.Split ('=');
					values [pair [0]] = int.Parse (pair [1]);
				}
		}

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteKey (string key) { values.Remove (key); }
		public static void DeleteAll () { values.Clear (); }

		public static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, values.Select (v => v.Key + "=" + v.Value));
		}

		public static string Listing ()
		{
			return string.Join (" ", values.Select (v => v.Key + "=" + v.Value));
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;
		public float time;
		public AudioClip lastOneShot;
		bool paused;

		public void Play () { isPlaying = clip != null; paused = false; time = 0; }
		public void Pause () { paused |= isPlaying; isPlaying = false; }
		public void UnPause () { isPlaying = paused; paused = false; }
		/// <summary>
		/// PlayOneShot only stores the clip in this stub and leaves isPlaying alone, while Unity
		/// plays it over the source; the host's show and the tests' Heard read lastOneShot and then
		/// clear it.
		/// </summary>
		public void PlayOneShot (AudioClip oneShot) { lastOneShot = oneShot; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel (int index) { Engine.pendingLevel = index; }

		/// <summary>
		/// OpenURL only prints the address after "open URL: " in this stub, while Unity hands the
		/// URL to the system to open; MenuTests finds the More button's link by reading that
		/// printed line.
		/// </summary>
		public static void OpenURL (string url)
		{
			Debug.Log ("open URL: " + url);
		}
	}

	public static class Mathf
	{
		public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			float f = maxDistanceDelta / distance;
			return new Vector3 (current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}

		public override string ToString () { return "(" + x.ToString ("F1") + ", " + y.ToString ("F1") + ", " + z.ToString ("F1") + ")"; }
	}

	public class Rigidbody : Component
	{
		public bool useGravity;
	}

	public class GUITexture : Component
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

// Stands in for the Unity engine: time, input, application, screen, physics queries, GUI, log
// and player preferences.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, realNow;
		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return Engine.Step * timeScale; } }
		public static float realtimeSinceStartup { get { return (float)realNow; } }
	}

	// The host holds keys, sets the touches and moves the mouse.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static HashSet<KeyCode> heldBefore = new HashSet<KeyCode> ();
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseHeld;

		public static int touchCount { get { return touches.Length; } }
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return held.Contains (key) && !heldBefore.Contains (key); }

		public static void SetKey (KeyCode key, bool down)
		{
			if (down) held.Add (key);
			else { held.Remove (key); heldBefore.Remove (key); }
		}

		internal static void EndFrame () { heldBefore = new HashSet<KeyCode> (held); }

		internal static void Reset ()
		{
			held.Clear ();
			heldBefore.Clear ();
			touches = new Touch[0];
			mouseHeld = false;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool hasQuit { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) { Engine.pendingLevel = name; }
		public static void Quit () { hasQuit = true; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Physics
	{
		// The nearest enabled box collider on a masked layer that the ray meets.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			float best = distance;
			foreach (Collider c in Engine.Live<Collider> ().Where (c => (layerMask & (1 << c.gameObject.layer)) != 0)) {
				Vector3 centre = c.transform.position;
				float t = ray.direction.z == 0 ? 0 : (centre.z - ray.origin.z) / ray.direction.z;
				Vector3 p = ray.origin + ray.direction * t;
				if (t < 0 || t > best || Math.Abs (p.x - centre.x) > c.size.x / 2 || Math.Abs (p.y - centre.y) > c.size.y / 2) continue;
				best = t;
				hitInfo = new RaycastHit { point = p, collider = c };
			}
			return hitInfo.collider != null;
		}
	}

	public static class Physics2D
	{
		// The nearest enabled circle on a masked layer that the segment meets; one that holds the
		// origin is met at once.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D ();
			Vector2 d = direction.normalized;
			float best = distance;
			foreach (Collider2D c in Engine.Live<Collider2D> ().Where (c => (layerMask & (1 << c.gameObject.layer)) != 0)) {
				Vector2 oc = origin - (Vector2)c.transform.position;
				float b = oc.x * d.x + oc.y * d.y, cc = oc.x * oc.x + oc.y * oc.y - c.radius * c.radius;
				float disc = b * b - cc;
				if (cc > 0 && (disc < 0 || d.magnitude == 0)) continue;
				float t = cc <= 0 ? 0 : -b - (float)Math.Sqrt (disc);
				if (t < 0 || t > best) continue;
				best = t;
				hit = new RaycastHit2D { collider = c, distance = t, point = origin + d * t };
			}
			return hit;
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	// Kept in memory for as long as the program runs.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { int value; return ints.TryGetValue (key, out value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}
}

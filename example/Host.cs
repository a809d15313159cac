// The host's part: starts a scene, turns commands into held keys, touches and mouse drags, runs
// frames and reports what the scene shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host
{
	static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> (StringComparer.OrdinalIgnoreCase) {
		{ "W", KeyCode.W }, { "A", KeyCode.A }, { "S", KeyCode.S }, { "D", KeyCode.D },
		{ "Space", KeyCode.Space }, { "E", KeyCode.E }, { "P", KeyCode.P },
	};

	public static void Start (string scene)
	{
		Engine.Reset ();
		Scenes.Register ();
		Engine.Load (scene);
		Wait (1);
	}

	public static void Wait (int frames)
	{
		for (int i = 0; i < frames && !Application.hasQuit; i++) Engine.Frame ();
	}

	public static void Hold (KeyCode key, int frames)
	{
		Input.SetKey (key, true);
		Wait (frames);
		Input.SetKey (key, false);
	}

	// Touches the named object where the screen shows it: Began, Stationary while held, Ended. A
	// tap lasts five frames.
	public static void Touch (string name, int frames = 5)
	{
		Vector2 at = ScreenPoint (name);
		for (int i = 0; i <= frames && !Application.hasQuit; i++) {
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : TouchPhase.Stationary;
			Input.touches = new[] { new UnityEngine.Touch { position = at, phase = phase } };
			Engine.Frame ();
		}
		Input.touches = new UnityEngine.Touch[0];
	}

	// Presses the mouse on the named object, drags it to a world point for a second, and lets go.
	public static void Drag (string name, float x, float y)
	{
		Input.mousePosition = ScreenPoint (name);
		Input.mouseHeld = true;
		Wait (1);
		Input.mousePosition = Camera.main.WorldToScreenPoint (new Vector3 (x, y, 0));
		Wait (50);
		Input.mouseHeld = false;
		Wait (1);
	}

	static Vector2 ScreenPoint (string name)
	{
		GameObject go = Find (name);
		GUITexture gui = go.GetComponent<GUITexture> ();
		if (gui != null) {
			Rect r = gui.GetScreenRect ();
			return new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
		}
		Vector2 p = Camera.main.WorldToScreenPoint (go.transform.position);
		if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) throw new ArgumentException (name + " is not on the screen");
		return p;
	}

	public static GameObject Find (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null) throw new ArgumentException ("no object named '" + name + "' here");
		return go;
	}

	// Runs one command; returns an error message, or null.
	public static string Execute (string line)
	{
		string[] words = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int frames = 0;
		bool counted = words.Length > 1 && int.TryParse (words[words.Length - 1], out frames) && frames > 0;
		string rest = string.Join (" ", words.Skip (1).Take (words.Length - (counted ? 2 : 1)));
		try {
			switch (words[0].ToLowerInvariant ()) {
			case "touch": Touch (rest, counted ? frames : 5); break;
			case "wait": Wait (frames); break;
			case "look": Console.WriteLine (Look ()); break;
			case "load":
				if (!Engine.HasScene (rest)) return "error: no scene named '" + rest + "'";
				Engine.Load (rest);
				Wait (1);
				break;
			case "drag":
				float x, y;
				if (words.Length != 4 || !float.TryParse (words[2], out x) || !float.TryParse (words[3], out y)) return "error: use drag NAME X Y";
				Drag (words[1], x, y);
				break;
			default:
				KeyCode key;
				if (!keys.TryGetValue (words[0], out key) || rest.Length > 0) return "error: unknown command '" + line.Trim () + "'";
				Hold (key, counted ? frames : 1);
				break;
			}
		} catch (ArgumentException e) {
			return "error: " + e.Message;
		}
		return null;
	}

	// The scene's name and the texts its TextMeshes show (hidden with their renderer, or until
	// their animation plays).
	public static string Report ()
	{
		IEnumerable<string> texts = Engine.Objects.Where (Shows).Select (o => "  " + o.name + ": " + o.GetComponent<TextMesh> ().text);
		return string.Join (Environment.NewLine, new[] { "[" + Application.loadedLevelName + "]" }.Concat (texts));
	}

	static bool Shows (GameObject o)
	{
		Renderer r = o.GetComponent<Renderer> ();
		Animator a = o.GetComponent<Animator> ();
		return o.GetComponent<TextMesh> () != null && (r == null || r.enabled) && (a == null || a.GetBool ("PlayAnim"));
	}

	// Every active object with its place, facing, sprite or texture and text.
	public static string Look ()
	{
		return string.Join (Environment.NewLine, Engine.Objects.Select (o => {
			Vector3 up = o.transform.up;
			string line = "  " + o.name + " at " + (Vector2)o.transform.position;
			int facing = (int)Math.Round (Mathf.Atan2 (-up.x, up.y) * Mathf.Rad2Deg);
			if (facing != 0) line += " facing " + facing;
			SpriteRenderer sr = o.GetComponent<SpriteRenderer> ();
			if (sr != null) line += " sprite " + (sr.sprite == null ? "none" : sr.sprite.name) + (sr.enabled ? "" : " (hidden)") + (sr.color.a < 1 ? " alpha " + sr.color.a : "");
			GUITexture gui = o.GetComponent<GUITexture> ();
			if (gui != null && gui.texture != null) line += " texture " + gui.texture.name;
			AudioSource sound = o.GetComponent<AudioSource> ();
			if (sound != null) line += sound.isPlaying ? " sound playing" : " sound off";
			TextMesh text = o.GetComponent<TextMesh> ();
			if (text != null) line += " text \"" + text.text + "\"";
			return line;
		}));
	}
}

// Stands in for the Unity engine: the built-in components and assets. Nothing is drawn and no
// sound is made.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Sprite : Object { }

	public class Texture : Object { }

	public sealed class AudioClip : Object
	{
		public float length;
	}

	// Moves its object by velocity in each fixed step.
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	// A circle around its object.
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		public bool isTrigger;

		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; !(t is null); t = t.parent)
					if (t.GetComponent<Rigidbody2D> () != null) return t.GetComponent<Rigidbody2D> ();
				return null;
			}
		}
	}

	public sealed class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	// A box around its object, met by Physics.Raycast.
	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
	}

	public class Renderer : Behaviour { }

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool value; return bools.TryGetValue (name, out value) && value; }
	}

	// Plays for its clip's length, or for ever when it loops; Pause keeps the place for Play.
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		float startedAt, pausedAt;

		public bool isPlaying
		{
			get { return playing && (loop || (clip != null && Time.realtimeSinceStartup - startedAt < clip.length)); }
		}

		public void Play ()
		{
			startedAt = Time.realtimeSinceStartup - pausedAt;
			pausedAt = 0;
			playing = true;
		}

		public void Pause ()
		{
			pausedAt = isPlaying ? Time.realtimeSinceStartup - startedAt : 0;
			playing = false;
		}

		public void Stop ()
		{
			pausedAt = 0;
			playing = false;
		}
	}

	// A screen-space picture; its transform gives its place in viewport units.
	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest (Vector3 screenPosition) { return GetScreenRect ().Contains (screenPosition); }
	}

	// Alive for its duration from the first time it is asked.
	public sealed class ParticleSystem : Component
	{
		public float duration = 1;
		float bornAt = -1;

		public bool IsAlive ()
		{
			if (bornAt < 0) bornAt = Time.time;
			return Time.time - bornAt < duration;
		}
	}

	// Orthographic, looking along +z; orthographicSize is half the screen's height in world units.
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) / unitsPerPixel + Screen.width / 2f, (p.y - c.y) / unitsPerPixel + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay (Vector3 p) { return new Ray (ScreenToWorldPoint (p), Vector3.forward); }
	}
}

// Stands in for the Unity engine: objects, game objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;
		internal virtual bool dead { get { return destroyed; } }

		// A destroyed object equals null, as in the engine.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.dead, bNull = b is null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !(o is null) && !o.dead; }

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) { if (!(obj is null)) Engine.doomed.Add (obj); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, since any other Object fails the cast; Unity
			// also accepts a component and returns the copy of that component.
			GameObject source = (GameObject)original;
			GameObject copy = Engine.Clone (source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake (copy);
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return Engine.Active.SelectMany (o => o.components).Where (c => type.IsInstanceOfType (c) && !c.dead).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new()
		{
			// The new script is added without any of its methods being run here, unlike Unity,
			// which runs Awake within AddComponent.
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public Collider collider { get { return GetComponent<Collider> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		// Calls the method on every script of this object; a method that returns IEnumerator runs
		// as a coroutine.
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, so no error comes when nothing receives the call,
			// unlike Unity with RequireReceiver.
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (mb, methodName, value);
		}

		public static GameObject Find (string name)
		{
			// Only the exact name is compared, unlike Unity, which reads a name holding '/' as a
			// path through the hierarchy.
			return Engine.Active.FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Active.FirstOrDefault (o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool dead { get { return destroyed || gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		internal Component CopyFor (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine (this, routine); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invocations.Add (new Engine.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		// A new parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (!(parentTransform is null)) parentTransform.children.Remove (this);
				parentTransform = value;
				if (!(value is null)) value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform is null ? this : parentTransform.root; } }

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
	}
}

// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour) and its frame loop. Plain: no rendering, physics or scenes, only the lifecycle that
// the game's scripts rely on. The host runs one frame with Engine.RunFrame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Gone { get { return destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.Gone;
			bool bNull = (object)b == null || b.Gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static GameObject Instantiate(GameObject original)
		{
			return original.Copy(null);
		}

		/// <summary>Switches the object's behaviours off; from then on it compares equal to null.</summary>
		public static void Destroy(GameObject obj)
		{
			if (obj == null) return;
			obj.Kill();
			obj.transform.parent = null;
		}

		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Refresh();
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) b.SetLive(activeInHierarchy);
		}

		/// <summary>The first active object with that name.</summary>
		public static GameObject Find(string name)
		{
			return all.Find(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Awake and OnEnable for behaviours that became active, OnDisable for those that stopped.</summary>
		internal void Refresh()
		{
			bool on = activeInHierarchy;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b) b.SetLive(on);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Refresh();
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.activeSelf = false;
			copy.transform.parent = parent;
			foreach (Component c in components)
				if (!(c is Transform)) copy.Attach(c.Copy());
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			copy.SetActive(activeSelf);
			return copy;
		}

		internal void Kill()
		{
			destroyed = true;
			Refresh();
			all.Remove(this);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Gone { get { return gameObject.destroyed; } }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>
		/// Fields are copied as they stand, so references into the original hierarchy still point
		/// at it. Unity's Instantiate redirects them to the copies.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				gameObject.Refresh();
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public int GetSiblingIndex() { return up == null ? 0 : up.children.IndexOf(this); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awoken, live, started;
		List<IEnumerator> routines = new List<IEnumerator>();

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs the named coroutine to its first yield, then once a frame.</summary>
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Call(methodName);
			if (routine.MoveNext()) routines.Add(routine);
		}

		internal void SetLive(bool on)
		{
			if (on == live) return;
			live = on;
			if (on)
			{
				if (!awoken)
				{
					awoken = true;
					Engine.behaviours.Add(this);
					Call("Awake");
				}
				Call("OnEnable");
			}
			else
			{
				routines.Clear();
				Call("OnDisable");
			}
		}

		internal void StartOnce()
		{
			if (!live || started) return;
			started = true;
			Call("Start");
		}

		internal void StepRoutines()
		{
			// Each routine steps once a frame whatever it yields, while Unity waits on a yielded
			// delay.
			foreach (IEnumerator routine in routines.ToArray())
				if (!routine.MoveNext()) routines.Remove(routine);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.live = copy.started = false;
			copy.routines = new List<IEnumerator>();
			return copy;
		}

		object Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	/// <summary>The frame loop: Start once for behaviours that have not started, then one step of each coroutine.</summary>
	public static class Engine
	{
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static float last;

		/// <summary>
		/// No Update or LateUpdate is called, though Unity calls both every frame.
		/// </summary>
		public static void RunFrame()
		{
			float now = Time.realtimeSinceStartup;
			Time.deltaTime = Time.unscaledDeltaTime = Math.Min(now - last, 1f / 3f);
			last = now;
			behaviours.RemoveAll(b => b.Gone);
			foreach (MonoBehaviour b in behaviours.ToArray()) b.StartOnce();
			foreach (MonoBehaviour b in behaviours.ToArray()) b.StepRoutines();
		}
	}
}

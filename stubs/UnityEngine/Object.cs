// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): only the members that the game's scripts, the plug-in stand-ins and the example call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { World.Destroy(obj); }

		// There is one scene and it is never unloaded, so every object already lives on.
		public static void DontDestroyOnLoad(Object obj) { }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in World.objects)
				if (go.activeInHierarchy && !go.destroyed)
				{
					T found = go.GetComponent<T>();
					if (found != null) return found;
				}
			return null;
		}

		public static T Instantiate<T>(T original) where T : Object { return World.Instantiate(original); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		/// <summary>
		/// Any string can be set here, unlike Unity, which throws when a tag is assigned that the
		/// project's tag list doesn't define.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			World.objects.Add(this);
		}

		internal GameObject(string name, bool active) : this(name) { activeFlag = active; }

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy
		{
			get { return activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool before = activeInHierarchy;
			activeFlag = value;
			if (before != activeInHierarchy) World.ActivationChanged(this, !before);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found && !c.destroyed) return found;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (components.Find(c => need.type.IsInstanceOfType(c)) == null) AddComponent(need.type);
			Component added = (Component)Activator.CreateInstance(type);
			Attach(added);
			if (activeInHierarchy) World.Activate(added);
			return added;
		}

		/// <summary>
		/// A message that no component has a method for is dropped silently here, unlike Unity,
		/// whose SendMessage logs an error by default when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb) World.Send(mb, methodName);
		}

		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string t)
		{
			return World.objects.FindAll(g => g.tag == t && g.activeInHierarchy && !g.destroyed).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				bool before = gameObject.activeInHierarchy;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				if (before != gameObject.activeInHierarchy) World.ActivationChanged(gameObject, !before);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (owner != null && owner.activeInHierarchy && awoken) World.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { World.invokes.Add(new World.Pending(this, methodName, Time.time + time)); }

		public Coroutine StartCoroutine(string methodName)
		{
			return World.StartCoroutine(this, (IEnumerator)World.Call(this, methodName, null, false), methodName);
		}

		/// <summary>Stops every coroutine of this behaviour that was started by this name.</summary>
		public void StopCoroutine(string methodName) { World.StopCoroutines(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartCoroutine(this, routine); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool stopped;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}

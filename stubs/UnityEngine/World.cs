// Stand-in for the Unity engine's player loop: the scene's objects, messages sent by name, the game
// clock with Invoke and coroutines, deferred Destroy, Instantiate, and the hooks that the example and
// the tests use in place of a device: step frames, bring two objects into contact, quit, reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class World
	{
		/// <summary>
		/// Each frame moves the clock on by exactly this much game time, unlike Unity, where a
		/// frame lasts as long as the device takes to draw it.
		/// </summary>
		public const float frameLength = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Behaviour> toStart = new List<Behaviour>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static bool loading;
		internal static double clock;
		public static int frameCount;

		internal sealed class Pending
		{
			public readonly MonoBehaviour owner;
			public readonly string method;
			public readonly double due;
			public Pending(MonoBehaviour owner, string method, double due) { this.owner = owner; this.method = method; this.due = due; }
		}

		/// <summary>While a scene loads, objects get no messages; EndLoad then wakes every active one.</summary>
		public static void BeginLoad() { loading = true; }

		public static void EndLoad()
		{
			loading = false;
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) Activate(c);
		}

		internal static void Activate(Component c)
		{
			if (loading || c.destroyed || !(c is Behaviour b)) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.owner.activeInHierarchy)
			{
				Send(b, "OnEnable");
				if (!b.started) toStart.Add(b);
			}
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (loading) return;
			foreach (GameObject g in Hierarchy(go, true))
				foreach (Component c in g.components.ToArray())
				{
					if (nowActive)
					{
						if (g.activeInHierarchy) Activate(c);
					}
					else if (c is MonoBehaviour mb)
					{
						StopCoroutines(mb);
						if (mb.awoken && mb.enabled) Send(mb, "OnDisable");
					}
				}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.enabled) Activate(b);
			else Send(b, "OnDisable");
		}

		static List<GameObject> Hierarchy(GameObject go, bool activeOnly)
		{
			List<GameObject> all = new List<GameObject> { go };
			foreach (Transform child in go.transform.children)
				if (!activeOnly || child.gameObject.activeSelf) all.AddRange(Hierarchy(child.gameObject, activeOnly));
			return all;
		}

		/// <summary>Sends a message by name, public or private, and logs what it throws, as Unity does.</summary>
		public static void Send(Component c, string method, object arg = null)
		{
			try
			{
				Call(c, method, arg, true);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		public static void SendToAll(GameObject go, string method, object arg = null)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Send(c, method, arg);
		}

		internal static object Call(object target, string method, object arg, bool optional)
		{
			MethodInfo m = FindMethod(target.GetType(), method, arg != null);
			if (m == null)
			{
				if (optional) return null;
				throw new MissingMethodException(target.GetType().Name, method);
			}
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			if (methods.TryGetValue((type, name, withArg), out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= (withArg ? 1 : 0) && (found == null || m.GetParameters().Length > 0))
						found = m;
			return methods[(type, name, withArg)] = found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more || co.stopped)
			{
				co.stopped = true;
				coroutines.Remove(co);
				return;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = (float)clock + (wait != null ? wait.seconds : 0f);
			co.resumeFrame = frameCount + 1;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName = null)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == owner && (methodName == null || co.methodName == methodName))
				{
					co.stopped = true;
					coroutines.Remove(co);
				}
		}

		/// <summary>Runs one frame of fixed length: pending Starts, due Invokes, due coroutines, then Destroys.</summary>
		public static void Step()
		{
			// No Update, LateUpdate or FixedUpdate message is sent in a frame here, unlike Unity,
			// which calls them on every enabled behaviour of an active object.
			frameCount++;
			clock += frameLength * Time.timeScale;
			RunStarts();
			while (true)
			{
				Pending next = null;
				foreach (Pending p in invokes)
					if (p.due <= clock + 1e-6 && (next == null || p.due < next.due)) next = p;
				if (next == null) break;
				invokes.Remove(next);
				Send(next.owner, next.method);
			}
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.stopped && co.resumeFrame <= frameCount && co.resumeAt <= clock + 1e-6) Resume(co);
			RunStarts();
			FlushDestroys();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameLength); i > 0; i--) Step();
		}

		static void RunStarts()
		{
			while (toStart.Count > 0)
			{
				Behaviour[] batch = toStart.ToArray();
				toStart.Clear();
				foreach (Behaviour b in batch)
					if (!b.started && !b.destroyed && b.enabled && b.owner.activeInHierarchy)
					{
						b.started = true;
						Send(b, "Start");
					}
			}
		}

		internal static void Destroy(Object obj)
		{
			if (!(obj is null) && !obj.destroyed && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void FlushDestroys()
		{
			while (toDestroy.Count > 0)
			{
				Object obj = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				// A component destroyed on its own gets no OnDestroy and no OnDisable here, unlike
				// Unity, which sends a MonoBehaviour OnDestroy, and OnDisable first if it was
				// enabled.
				Component c = (Component)obj;
				c.destroyed = true;
				c.owner.components.Remove(c);
				return;
			}
			if (go.activeInHierarchy) ActivationChanged(go, false);
			List<GameObject> all = Hierarchy(go, false);
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			foreach (GameObject g in all)
				foreach (Component c in g.components)
					if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
			foreach (GameObject g in all) objects.Remove(g);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			invokes.RemoveAll(p => p.owner.destroyed);
		}

		internal static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, clones);
			copy.name = source.name + "(Clone)";
			foreach (Object clone in clones.Values)
				if (clone is Component c && !(c is Transform)) PointAtClones(c, clones);
			if (copy.activeInHierarchy) ActivationChanged(copy, true);
			return (T)clones[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> clones)
		{
			GameObject copy = new GameObject(source.name, source.activeSelf) { tag = source.tag };
			if (parent != null) copy.transform.parent = parent;
			clones[source] = copy;
			clones[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					// Every field is copied here, private and non-serialized ones included, unlike
					// Unity's Instantiate, which copies only serialized fields.
					Component cc = (Component)c.ShallowCopy();
					if (cc is Behaviour b) b.awoken = b.started = false;
					copy.Attach(cc);
					clones[c] = cc;
				}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, clones);
			return copy;
		}

		// As in a prefab instance, references inside the copied hierarchy point at the copies.
		static void PointAtClones(Component c, Dictionary<Object, Object> clones)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && clones.TryGetValue(o, out Object clone)) f.SetValue(c, clone);
					else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && clones.TryGetValue(e, out Object ce)) copy.SetValue(ce, i);
						f.SetValue(c, copy);
					}
				}
		}

		/// <summary>
		/// Here contact needs only an enabled collider on each active object, while Unity sends
		/// trigger messages only when one of the colliders is a trigger and a Rigidbody is
		/// involved.
		/// </summary>
		static bool Touchable(GameObject g)
		{
			Collider c = g.GetComponent<Collider>();
			return !g.destroyed && g.activeInHierarchy && c != null && c.enabled;
		}

		public static bool InContact(GameObject a, GameObject b) { return Touchable(a) && Touchable(b); }

		/// <summary>
		/// Two objects meet: OnTriggerEnter, OnTriggerStay once a frame for the given frames while both
		/// stay active with colliders enabled, then OnTriggerExit. False when they can't touch at all.
		/// </summary>
		public static bool Touch(GameObject a, GameObject b, int frames)
		{
			if (!InContact(a, b)) return false;
			Trigger(a, b, "OnTriggerEnter");
			for (int i = 0; i < frames && InContact(a, b); i++)
			{
				Step();
				if (InContact(a, b)) Trigger(a, b, "OnTriggerStay");
			}
			if (InContact(a, b)) Trigger(a, b, "OnTriggerExit");
			return true;
		}

		static void Trigger(GameObject a, GameObject b, string message)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			SendToAll(a, message, cb);
			SendToAll(b, message, ca);
		}

		/// <summary>The application quits: OnApplicationQuit, prefs saved, then every object destroyed.</summary>
		public static void Quit()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) SendToAll(go, "OnApplicationQuit");
			PlayerPrefs.Save();
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) DestroyNow(go);
		}

		/// <summary>Empties the world for a new start; the saved prefs file stays only when asked.</summary>
		public static void Reset(bool keepSavedPrefs)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			toStart.Clear();
			toDestroy.Clear();
			loading = false;
			clock = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			PlayerPrefs.Reload(keepSavedPrefs);
		}
	}
}

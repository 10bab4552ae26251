// Stand-in for the Unity engine: the scene, its frame loop (Start, Update, Invoke, physics, triggers) and its levels.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Pending
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
			public long order;
		}

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly HashSet<GameObject> toDestroy = new HashSet<GameObject>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static long invokeCount;
		static string pendingLevel;

		static int frameCount;
		public static int levelsLoaded { get; private set; }
		public static int errorCount { get; set; }
		public static IReadOnlyList<GameObject> objects { get { return scene; } }

		internal static void add(GameObject go)
		{
			scene.Add(go);
		}

		internal static void remove(GameObject go)
		{
			scene.Remove(go);
		}

		internal static void destroyAtEndOfFrame(GameObject go)
		{
			toDestroy.Add(go);
		}

		internal static void schedule(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Pending { target = target, method = method, due = Time.time + time, repeat = repeat, order = invokeCount++ });
		}

		internal static bool isInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(p => p.target == target && p.method == method);
		}

		public static void registerLevel(string name, Action build)
		{
			levels[name] = build;
		}

		internal static void requestLevel(string name)
		{
			if (!levels.ContainsKey(name)) throw new ArgumentException("Application.LoadLevel: no level named " + name);
			pendingLevel = name;
		}

		// Replaces the scene's objects with those that the level's builder makes; static fields keep their values.
		public static void loadLevel(string name)
		{
			if (!levels.TryGetValue(name, out Action build)) throw new ArgumentException("no level named " + name);
			foreach (GameObject go in scene) go.destroyed = true;
			scene.Clear();
			invokes.Clear();
			toDestroy.Clear();
			pendingLevel = null;
			Application.loadedLevelName = name;
			levelsLoaded++;
			build();
		}

		internal static MethodInfo findMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
			}
			methods[(type, name)] = found;
			return found;
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		internal static void call(Component target, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
			}
		}

		static void message(Component target, string name, params object[] args)
		{
			MethodInfo m = findMethod(target.GetType(), name);
			if (m != null) call(target, m, args);
		}

		static IEnumerable<MonoBehaviour> behaviours()
		{
			return scene.ToArray().SelectMany(o => o.components).OfType<MonoBehaviour>();
		}

		// One frame: Start for new scripts, Update, due Invokes, Rigidbody2D moves, OnTriggerStay2D, then the end of the frame.
		public static void runFrame()
		{
			MonoBehaviour[] fresh;
			while ((fresh = behaviours().Where(b => !b.started && !b.gameObject.destroyed).ToArray()).Length > 0)
			{
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					message(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours().Where(b => b.started).ToArray()) message(b, "Update");
			runInvokes();
			// Rigidbody2D objects here only drift by their velocity, with no gravity, drag or
			// collision response. A Unity Rigidbody2D falls under a gravity scale of 1 by default.
			GameObject[] moving = scene.Where(o => o.GetComponent<Rigidbody2D>() != null && started(o)).ToArray();
			foreach (GameObject o in moving)
			{
				Vector2 v = o.GetComponent<Rigidbody2D>().velocity;
				o.transform.position = new Vector3(o.transform.position.x + v.x * Time.deltaTime, o.transform.position.y + v.y * Time.deltaTime, o.transform.position.z);
			}
			GameObject[] solid = scene.Where(o => o.GetComponent<Collider2D>() != null && started(o)).ToArray();
			foreach (GameObject a in moving)
			{
				Collider2D ca = a.GetComponent<Collider2D>();
				if (ca == null) continue;
				foreach (GameObject b in solid)
				{
					if (b == a || (b.GetComponent<Rigidbody2D>() != null && Array.IndexOf(moving, b) < Array.IndexOf(moving, a))) continue;
					Collider2D cb = b.GetComponent<Collider2D>();
					// Any overlap with a moving object sends OnTriggerStay2D to both sides,
					// whether or not a collider is a trigger, and no enter or exit message is ever
					// sent. Unity sends trigger messages only when a collider is a trigger and
					// also raises OnTriggerEnter2D and OnTriggerExit2D.
					if (!ca.overlaps(cb)) continue;
					foreach (MonoBehaviour s in a.components.OfType<MonoBehaviour>().ToArray()) message(s, "OnTriggerStay2D", cb);
					foreach (MonoBehaviour s in b.components.OfType<MonoBehaviour>().ToArray()) message(s, "OnTriggerStay2D", ca);
				}
			}
			foreach (GameObject go in toDestroy)
			{
				go.destroyed = true;
				remove(go);
				invokes.RemoveAll(p => p.target.gameObject == go);
			}
			toDestroy.Clear();
			if (pendingLevel != null) loadLevel(pendingLevel);
			frameCount++;
			// Time steps by exactly 1/60 s per frame, whatever the clock says, while Unity's
			// Time.time follows real time.
			Time.time = frameCount / 60.0;
		}

		static bool started(GameObject o)
		{
			return o.components.OfType<MonoBehaviour>().All(b => b.started);
		}

		static void runInvokes()
		{
			while (true)
			{
				Pending next = invokes.Where(p => p.due <= Time.time + 1e-6).OrderBy(p => p.due).ThenBy(p => p.order).FirstOrDefault();
				if (next == null) return;
				if (next.repeat > 0)
				{
					next.due += next.repeat;
					next.order = invokeCount++;
				}
				else
				{
					invokes.Remove(next);
				}
				if (next.target.gameObject.destroyed) continue;
				MethodInfo m = findMethod(next.target.GetType(), next.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
				else call(next.target, m, new object[0]);
			}
		}
	}
}

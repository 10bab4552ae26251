// Stand-in for the Unity engine: objects, game objects, components and the frame loop that runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// Copies a prefab (or any game object) into the running scene with its components and their field values.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (source == null) throw new ArgumentException("Instantiate: the object to copy is null or not a GameObject");
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			// The rotation argument is ignored and the copy takes the original's angles, while
			// Unity gives the clone the rotation passed in.
			copy.transform.eulerAngles = source.transform.eulerAngles;
			var map = new Dictionary<object, object> { { source, copy }, { source.transform, copy.transform } };
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone is shallow, so a list or array field is shared between the
				// original and every copy, while Unity's Instantiate copies serialized arrays and
				// lists.
				Component clone = (Component)c.copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Component c in copy.components)
			{
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
					}
				}
			}
			return copy;
		}

		// Takes the object out of the scene at the end of the frame; its pending Invokes are dropped.
		public static void Destroy(Object obj)
		{
			// Only a game object is removed here; destroying a component does nothing, while Unity
			// removes that component.
			if (obj is GameObject go) Engine.destroyAtEndOfFrame(go);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal readonly List<Component> components = new List<Component>();

		// A new game object stands in the running scene, as in Unity; a registered prefab is taken out of it.
		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			Engine.add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && !o.destroyed);
		}

		public void SendMessage(string methodName) { send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { send(methodName, new[] { value }); }

		// Calls the method of that name, whatever its visibility, on every script of the object.
		void send(string methodName, object[] args)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Engine.findMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] pass = ps.Length == 0 ? new object[0] : new[] { args.Length > 0 ? Convert.ChangeType(args[0], ps[0].ParameterType) : null };
				Engine.call(c, m, pass);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual object copy() { return MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.schedule(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.schedule(this, methodName, time, repeatRate);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.isInvoking(this, methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public void Rotate(Vector3 eulerAngles)
		{
			this.eulerAngles = this.eulerAngles + eulerAngles;
		}
	}
}

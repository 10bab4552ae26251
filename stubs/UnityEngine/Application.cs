// Stand-in for the Unity engine: time, logging, level loading and resources.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 1f / 60f; } }
		public static double time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Engine.errorCount++;
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The level is replaced at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.requestLevel(name);
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Registers a prefab under its path; a prefab is not part of any scene.
		public static void register(string path, GameObject prefab)
		{
			Engine.remove(prefab);
			loaded[path] = prefab;
		}

		public static Object Load(string path)
		{
			return loaded.TryGetValue(path, out Object found) ? found : null;
		}

		// The art is missing: any sprite path gives a blank placeholder named after it.
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(Sprite)) return new Sprite(path, ' ', 1, 1) as T;
			return Load(path) as T;
		}
	}
}

// Stand-in for the Unity engine: keys and axes, fed frame by frame by the program's start.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, A, C, D, E, F, P, S, W, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Keypad0, Keypad1, Keypad4,
		Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8,
		Joystick2Button0, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4, Joystick2Button5, Joystick2Button6, Joystick2Button7, Joystick2Button8
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> previous = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		// Sets what is held in the coming frame; a key held before and not now is released in it.
		public static void setFrame(IEnumerable<KeyCode> keys, IDictionary<string, float> axisValues)
		{
			previous = held;
			held = new HashSet<KeyCode>(keys);
			axes = new Dictionary<string, float>(axisValues);
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !previous.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && previous.Contains(key); }

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float v) ? v : 0f;
		}
	}
}

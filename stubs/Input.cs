// Stand-in for Unity's engine (UnityEngine): input, as the host sets it (keys, buttons, axes, touches, tilt, clicks).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only Escape is defined here, unlike Unity's KeyCode, which lists every key.
	/// </summary>
	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		static readonly HashSet<string> pressed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		static readonly HashSet<string> pressing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> queued = new List<Touch>();
		static List<Touch> touches = new List<Touch>();
		static Vector2? queuedClick;
		internal static Vector2? click;
		public static Vector3 acceleration;

		internal static void Reset()
		{
			held.Clear(); pressed.Clear(); pressing.Clear(); axes.Clear(); queued.Clear(); touches.Clear();
			queuedClick = click = null; acceleration = Vector3.zero;
		}

		// What the host gives lands in the next frame.
		public static void Hold(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
		public static void Press(string name) => pressing.Add(name);
		public static void SetAxis(string name, float value) => axes[name] = value;
		public static void AddTouch(Touch touch) => queued.Add(touch);
		public static void Click(float x, float y) => queuedClick = new Vector2(x, y);

		internal static void BeginFrame()
		{
			pressed.UnionWith(pressing); pressing.Clear();
			touches = queued.ToList(); queued.Clear();
			click = queuedClick; queuedClick = null;
		}

		internal static void EndFrame() { pressed.Clear(); touches.Clear(); click = null; }

		public static bool GetKey(string name) => held.Contains(name) || pressed.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString());
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());
		/// <summary>
		/// Any name counts as a button, held or pressed like a key, whereas Unity's GetButton reads
		/// only virtual buttons set up in its Input Manager.
		/// </summary>
		public static bool GetButton(string buttonName) => GetKey(buttonName);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}
}

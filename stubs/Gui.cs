// Stand-in for Unity's engine (UnityEngine): immediate-mode GUI, art and sound. Nothing is drawn or played:
// DrawTexture, Label and Button are recorded with their rect on screen, and clicks come from the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// One thing drawn in a frame: kind (DrawTexture, Label, Button), what (texture or style name, or text), rect on screen.
	public class Drawn
	{
		public string kind, what;
		public Rect rect;
		public override string ToString() => $"{kind} {what} {rect}";
	}

	public static class GUI
	{
		internal static readonly List<Drawn> drawn = new List<Drawn>();
		public static IReadOnlyList<Drawn> Drawn => drawn;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static Rect OnScreen(Rect r)
		{
			var corners = new[] { new Vector3(r.x, r.y, 0), new Vector3(r.x + r.width, r.y, 0), new Vector3(r.x, r.y + r.height, 0), new Vector3(r.x + r.width, r.y + r.height, 0) }
				.Select(matrix.MultiplyPoint).ToList();
			float x = corners.Min(c => c.x), y = corners.Min(c => c.y);
			return new Rect(x, y, corners.Max(c => c.x) - x, corners.Max(c => c.y) - y);
		}

		static void Record(string kind, string what, Rect r) => drawn.Add(new Drawn { kind = kind, what = what ?? "(none)", rect = OnScreen(r) });

		public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", image?.name, position);
		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", text, position);

		// True for the first button of the frame whose rect, through the matrix, holds the host's click.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("Button", text != "" ? text : style?.name, position);
			if (Input.click == null || !position.Contains(matrix.InverseOnScreen(Input.click.Value))) return false;
			Input.click = null;
			return true;
		}
	}

	// The event of the current OnGUI pass: MouseDown for a click's pass, Repaint for the recorded one.
	public enum EventType { MouseDown, Repaint }

	public class Event
	{
		public EventType type;
		public static Event current { get; } = new Event();
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			var p = new Vector3(pivot.x, pivot.y, 0);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, new Vector3(1, 1, 1)) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), new Vector3(1, 1, 1))
				* Matrix4x4.TRS(-p, Quaternion.identity, new Vector3(1, 1, 1)) * GUI.matrix;
		}
	}

	public class GUIStyle
	{
		public string name;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
		public override string ToString() => name + (mainTexture != null ? " showing " + mainTexture.name : "");
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		// Every PlayOneShot, for the host to read.
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
	}

	public static class AudioListener
	{
		static float level = 1;

		// The game's master volume; a change is printed.
		public static float volume
		{
			get => level;
			set { level = value; Engine.Output.Add("volume: " + value); }
		}
	}
}

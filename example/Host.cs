using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// The typed commands: each line drives the engine stand-in and returns what it printed.
public static class Host
{
	static readonly CultureInfo en = CultureInfo.InvariantCulture;

	// A new run: the scene list, then the first scene (with PlayerPrefSet, as a new game).
	public static string Start()
	{
		// Reset clears the scene list, so it must run before Register; index 0 is MainMenu, the
		// first scene Register adds.
		Engine.Reset();
		Scenes.Register();
		Engine.LoadNow(0);
		return Flush();
	}

	public static string Do(string line)
	{
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		// The words after the command are joined back with single spaces, so names such as
		// "GreenLand Circuit" or "Main Camera" survive, but a run of spaces inside a name
		// collapses to one.
		string rest = string.Join(" ", words.Skip(1));
		// A missing word (IndexOutOfRangeException), a bad number (FormatException) or an unknown
		// object (ArgumentException from Find) all end in the catch below.
		try
		{
			switch (words[0])
			{
				case "load": Engine.Load(rest); break;
				case "wait": Engine.Run(Number(words[1])); break;
				case "click": Input.Click(Number(words[1]), Number(words[2])); Engine.Frame(); break;
				case "key": Input.Press(rest); Engine.Frame(); break;
				case "hold": Input.Hold(rest, true); break;
				case "release": Input.Hold(rest, false); break;
				case "axis": Input.SetAxis(words[1], Number(words[2])); break;
				case "tilt": Input.acceleration = new Vector3(Number(words[1]), 0, 0); break;
				case "touch":
					Input.AddTouch(new Touch { fingerId = int.Parse(words[1]), position = new Vector2(Number(words[2]), Number(words[3])), phase = Enum.Parse<TouchPhase>(words[4], true) });
					Engine.Frame();
					break;
				case "enter": Engine.TriggerEnter(Find(words[1]), Find(words[2]).collider); break;
				case "collide":
					Engine.CollisionEnter(Find(words[1]), new Collision { collider = Find(words[2]).collider, contacts = new[] { new ContactPoint { point = new Vector3(Number(words[3]), Number(words[4]), Number(words[5])) } } });
					break;
				case "set": Set(Find(words[1]), words[2], string.Join(" ", words.Skip(3))); break;
				case "send": Find(words[1]).SendMessage(words[2]); break;
				// Runs no frame: it lists what the last repaint pass recorded, because each GUI
				// pass clears the list first.
				case "gui": return string.Join("\n", GUI.Drawn.Select(d => d.ToString())) + "\n" + Flush();
				case "show": return Show(Find(rest)) + Flush();
				case "prefs": return string.Join("\n", PlayerPrefs.All.Select(p => p.Key + " = " + p.Value)) + "\n" + Flush();
				default: return "unknown command: " + words[0] + "\n";
			}
		}
		catch (Exception e)
		{
			return "usage: " + e.Message + "\n";
		}
		return Flush();
	}

	static string Flush()
	{
		var text = string.Concat(Engine.Output.Select(l => l + "\n"));
		Engine.Output.Clear();
		return text;
	}

	static float Number(string s) => float.Parse(s, en);

	// An object by name (a/b for a child), active ones first.
	public static GameObject Find(string path)
	{
		var names = path.Split('/');
		// Among objects that share the root name, an active one wins; OrderBy is stable, so
		// objects with equal activity keep their scene order.
		var found = Engine.Objects.Where(o => o.name == names[0]).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault()
			?? throw new ArgumentException("no object " + path);
		foreach (var name in names.Skip(1))
			found = found.transform.Cast<Transform>().FirstOrDefault(t => t.gameObject.name == name)?.gameObject ?? throw new ArgumentException("no object " + path);
		return found;
	}

	// Writes a field or property of the object, its transform or a component (Component.member).
	static void Set(GameObject target, string member, string text)
	{
		var parts = member.Split('.');
		// With a Component prefix, only components whose class name equals it are searched.
		// Without a prefix, the GameObject is tried first, then each component in order. The first
		// owner with a public field, or failing that a writable property, of that name takes the
		// value.
		var owners = parts.Length > 1
			? target.GetComponents<Component>().Where(c => c.GetType().Name == parts[0])
			: new object[] { target }.Concat(target.GetComponents<Component>());
		string name = parts.Last();
		foreach (var owner in owners)
		{
			var type = owner.GetType();
			var field = type.GetField(name);
			var property = type.GetProperty(name);
			if (field != null) { field.SetValue(owner, Parse(text, field.FieldType)); return; }
			if (property != null && property.CanWrite) { property.SetValue(owner, Parse(text, property.PropertyType)); return; }
		}
		throw new MissingMemberException("no member " + member + " on " + target.name);
	}

	static object Parse(string text, Type type)
	{
		if (type == typeof(Vector3))
		{
			// A vector is written "x,y,z" in invariant culture, for example "1,0,2.5"; fewer than
			// three parts throws and becomes a usage line.
			var v = text.Split(',').Select(Number).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		if (type == typeof(string)) return text;
		if (type.IsEnum) return Enum.Parse(type, text, true);
		// A member of GameObject type takes an object path, resolved through Find.
		if (typeof(GameObject).IsAssignableFrom(type)) return Find(text);
		return Convert.ChangeType(text, type, en);
	}

	static string Show(GameObject o)
	{
		var text = new StringBuilder($"{o.name} {(o.activeInHierarchy ? "active" : "inactive")} tag {o.tag} position {o.transform.position} rotation {o.transform.eulerAngles}\n");
		// Every component but Transform is shown, with its public instance fields except those
		// declared on Object or Behaviour.
		foreach (var script in o.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			text.Append("  " + script.GetType().Name + ":");
			foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(UnityEngine.Object) && f.DeclaringType != typeof(Behaviour)))
				text.Append(" " + f.Name + "=" + Format(f.GetValue(script)));
			text.Append("\n");
		}
		return text.ToString();
	}

	static string Format(object value)
	{
		switch (value)
		{
			case null: return "null";
			case float f: return f.ToString("0.###", en);
			case string s: return s;
			case GUIStyle g: return g.name;
			case UnityEngine.Object o: return o.ToString();
			case IEnumerable list:
				var items = list.Cast<object>().ToList();
				// A list of more than 8 items prints as its count and last item, for example "20
				// items, last x"; a shorter list prints in full.
				return items.Count > 8 ? items.Count + " items, last " + Format(items.Last()) : "[" + string.Join(", ", items.Select(Format)) + "]";
			default: return Convert.ToString(value, en);
		}
	}
}

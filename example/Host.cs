// The console host: feeds the engine stand-in its input and frames, command by command.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Finger id for the next touch; it only counts up and load doesn't reset it, so a new touch
	/// adds an entry in Input rather than overwriting a finger still down.
	/// </summary>
	int nextFinger;

	// Loads scene 0.
	public Host()
	{
		Engine.Reset();
		// LoadLevel hands the building to this delegate, so it must be set before the first
		// LoadLevel; Reset comes first so that scene 0 starts from empty lists and no input.
		Engine.buildScene = Scenes.Build;
		Application.LoadLevel(0);
	}

	// Runs one command; an unknown or failing one prints one error line.
	public void Run(string line)
	{
		// A null separator splits at any whitespace and empty entries are dropped, so "tap   10
		// 20" gives three words and a blank line gives none.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		try
		{
			// Command returns false only when the first word matches no case; a missing word or a
			// bad number throws instead and is caught below.
			if (!Command(w))
				Console.WriteLine("error: unknown command: " + line);
		}
		catch (Exception e)
		{
			// The command stops where it threw, so frames it already ran and state it already set
			// stay as they are.
			Console.WriteLine("error: " + e.Message);
		}
	}

	bool Command(string[] w)
	{
		switch (w[0])
		{
		case "load":
			// The scene starts with no finger down.
			Input.Reset();
			Application.LoadLevel(int.Parse(w[1]));
			break;
		case "wait":
			Wait(Number(w[1]));
			break;
		case "touch":
			Touch(Where(w));
			break;
		case "move":
			// Moves the first finger in the list to the new point; with no finger down, indexing
			// the empty list throws and the error is printed.
			Input.SetTouch(Input.Touches()[0].fingerId, Where(w), TouchPhase.Moved);
			Engine.Frame();
			break;
		case "lift":
			// Without a point, every finger down lifts in the same frame.
			Lift(w.Length > 1 ? Where(w) : (Vector2?)null);
			break;
		case "tap":
			Vector2 point = Where(w);
			Touch(point);
			// Two frames, one with the finger Began and one with it Ended; Lift picks the finger
			// nearest the point, which is the new one unless an older finger is at least as near.
			Lift(point);
			break;
		case "key":
			// Enum.Parse is case-sensitive here and throws on a name that KeyCode lacks.
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
			Input.SetKey(key, true);
			// The key stays down for the given seconds of frames, or for one frame; it is released
			// with no frame run after, so the next frame sees it up.
			if (w.Length > 2)
				Wait(Number(w[2]));
			else
				Engine.Frame();
			Input.SetKey(key, false);
			break;
		case "tilt":
			// Only x changes, and the value holds until the next load, whose Input.Reset sets it
			// back to zero.
			Input.acceleration.x = Number(w[1]);
			Engine.Frame();
			break;
		case "place":
			// place and speed run no frame; scripts see the change at the next command that runs
			// one.
			Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
			break;
		case "speed":
			Find(w[1]).rigidbody.velocity = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
			break;
		case "hit":
			Touching(w, "OnCollisionEnter");
			break;
		case "part":
			Touching(w, "OnCollisionExit");
			break;
		case "enter":
			Touching(w, "OnTriggerEnter");
			break;
		case "leave":
			Touching(w, "OnTriggerExit");
			break;
		case "call":
			Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null);
			Engine.Frame();
			break;
		case "pref":
			PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.ints)
				Console.WriteLine(pref.Key + " = " + pref.Value);
			break;
		case "show":
			Show(Find(w[1]));
			break;
		default:
			return false;
		}
		return true;
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Wait(float seconds)
	{
		// 60 frames a second, rounded to the nearest whole frame: 1.5 gives 90 frames, while 0.005
		// gives 0.3 and so none; a negative time runs no frame.
		for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
			Engine.Frame();
	}

	// An object of the current scene by name or path, inactive ones too.
	static GameObject Find(string name)
	{
		GameObject go = Engine.Find(name, true);
		if (go == null)
			throw new ArgumentException("no object " + name);
		return go;
	}

	// A screen point "X Y", or an object's place on the screen.
	static Vector2 Where(string[] w)
	{
		float x, y;
		// Both words must parse as numbers; "tap 10 abc" falls through and looks up an object
		// named "10".
		if (w.Length > 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return new Vector2(x, y);
		return Camera.main.WorldToScreenPoint(Find(w[1]).transform.position);
	}

	void Touch(Vector2 point)
	{
		Input.SetTouch(nextFinger++, point, TouchPhase.Began);
		Engine.Frame();
	}

	// The finger nearest the point lifts, or every finger.
	static void Lift(Vector2? point)
	{
		var fingers = Input.Touches();
		if (point != null)
			fingers = fingers.OrderBy(t => (t.position - (Vector3)point.Value).magnitude).Take(1).ToList();
		foreach (UnityEngine.Touch t in fingers)
			Input.SetTouch(t.fingerId, t.position, TouchPhase.Ended);
		Engine.Frame();
	}

	// Both objects get the message, each about the other.
	static void Touching(string[] w, string message)
	{
		// Both names are found before anything is sent, so an unknown name sends neither message.
		GameObject a = Find(w[1]), b = Find(w[2]);
		Send(a, b, message);
		Send(b, a, message);
		Engine.Frame();
	}

	static void Send(GameObject to, GameObject other, string message)
	{
		// If other has no Collider, a trigger message carries null, and Engine.Send then looks for
		// a handler with no parameter.
		Collider collider = other.GetComponent<Collider>();
		object about = collider;
		if (message.StartsWith("OnCollision"))
		{
			// The contact lies halfway between the two objects, with an upward normal; a collision
			// message always carries a value, so only one-parameter handlers receive it.
			ContactPoint contact = new ContactPoint { point = (to.transform.position + other.transform.position) * 0.5f, normal = Vector3.up };
			about = new Collision { collider = collider, contacts = new[] { contact } };
		}
		Engine.Send(to, message, about);
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive"));
		// Only members declared on each component's own class are listed, not inherited ones;
		// indexers and write-only properties are skipped.
		foreach (Component c in go.components)
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				FieldInfo f = m as FieldInfo;
				PropertyInfo p = m as PropertyInfo;
				if (f != null)
					Console.WriteLine(c.GetType().Name + "." + m.Name + " = " + Format(f.GetValue(c)));
				else if (p != null && p.CanRead && p.GetIndexParameters().Length == 0)
					Console.WriteLine(c.GetType().Name + "." + m.Name + " = " + Format(p.GetValue(c)));
			}
	}

	static string Format(object value)
	{
		if (value == null)
			return "null";
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value).name;
		// A string is enumerable too, so it is excluded here to print whole; other collections
		// print element by element, nested ones recursively, as "[a, b]".
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
		// Invariant culture, so 0.5 prints with a dot whatever the machine's locale.
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}

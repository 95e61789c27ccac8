// Stand-in for the Unity engine: Input, set by the host. Mouse button 0 and mousePosition follow the
// first finger, as Unity does on a phone; touches are seen only on a phone.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only four keys here; a name that Unity knows but this list lacks fails to parse.
	/// </summary>
	public enum KeyCode { Return, Escape, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static Vector3 lastMousePosition;
		public static Vector3 acceleration;

		public static int touchCount
		{
			get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer ? touches.Count : 0; }
		}

		public static Vector3 mousePosition { get { return touches.Count > 0 ? touches[0].position : lastMousePosition; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && touches.Count > 0 && touches[0].phase != TouchPhase.Ended;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && touches.Count > 0 && touches[0].phase == TouchPhase.Began;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && touches.Count > 0 && touches[0].phase == TouchPhase.Ended;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}

		// Held arrow keys give -1, 0 or 1.
		public static float GetAxis(string axisName)
		{
			// The axis name is ignored, so every axis reads the two arrow keys, whereas Unity
			// looks the name up in its input settings.
			return (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0);
		}

		// A finger goes down, moves or lifts; one that lifts is gone after the frame.
		internal static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
		{
			int i = touches.FindIndex(t => t.fingerId == fingerId);
			Touch touch = new Touch { fingerId = fingerId, position = position, phase = phase };
			if (i < 0)
				touches.Add(touch);
			else
				touches[i] = touch;
		}

		internal static List<Touch> Touches()
		{
			return new List<Touch>(touches);
		}

		internal static void SetKey(KeyCode key, bool down)
		{
			if (!down)
				held.Remove(key);
			else if (held.Add(key))
				pressed.Add(key);
		}

		internal static void NextFrame()
		{
			if (touches.Count > 0)
				lastMousePosition = touches[0].position;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				SetTouch(touches[i].fingerId, touches[i].position, TouchPhase.Stationary);
			pressed.Clear();
		}

		internal static void Reset()
		{
			touches.Clear();
			held.Clear();
			pressed.Clear();
			acceleration = new Vector3(0, 0, 0);
		}
	}
}

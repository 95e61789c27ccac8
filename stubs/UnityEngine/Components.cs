// Stand-in for the Unity engine: cameras, sound, sprites, text, textures, animation and GUI, as plain
// data holders. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	// Screen and world x,y are the same, one unit a pixel.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return go == null ? null : go.camera;
			}
		}

		// A ray along +z from the point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = new Vector3(position.x, position.y, -100000), direction = new Vector3(0, 0, 1) };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public enum AudioRolloffMode { Logarithmic }

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool playOnAwake = true, loop;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		// The last clip played, by Play or PlayOneShot.
		public AudioClip lastPlayed { get; private set; }

		public void Play()
		{
			isPlaying = true;
			lastPlayed = clip;
		}

		public void PlayDelayed(float delay)
		{
			Play();
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			lastPlayed = clip;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public int width, height;
	}

	public class AnimationState
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		// The state of a clip by name; the scene sets its length.
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool Play(string animation)
		{
			return states.ContainsKey(animation);
		}
	}

	// Remembers, for the last frame, what was drawn, where, and the pivot angle in force.
	public static class GUI
	{
		public static Color color;
		public static int depth;
		internal static Texture drawnTexture;
		internal static Rect drawnRect;
		internal static float drawnAngle;

		public static void DrawTexture(Rect position, Texture image)
		{
			drawnTexture = image;
			drawnRect = position;
			drawnAngle = GUIUtility.angle;
		}
	}

	public static class GUIUtility
	{
		internal static float angle;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUIUtility.angle += angle;
		}
	}
}

// Stand-in for the Unity engine: the frame loop that the host runs, with Time, Application, Screen,
// PlayerPrefs, Resources and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Timer> coroutines = new List<Timer>();
		// Scaled time since the start, which Invoke and WaitForSeconds count.
		internal static double clock;
		// Set by the host: builds scene n.
		internal static Action<int> buildScene;
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyed.Clear();
			Input.Reset();
			Time.timeScale = 1;
			// The platform is fixed to Android here, so Input reports touches, whereas Unity
			// reports the device actually running.
			Application.platform = RuntimePlatform.Android;
		}

		// One frame: Start, Update, due Invokes and coroutines, LateUpdate, OnGUI, then Destroy.
		internal static void Frame()
		{
			// Every frame lasts exactly timeScale / 60 seconds, whereas Unity measures the real
			// time between frames.
			Time.deltaTime = Time.timeScale / 60f;
			clock += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					Message(b, "Start");
				}
			Each("Update");
			foreach (Timer t in invokes.ToArray())
				if (t.due <= clock && invokes.Remove(t) && !t.owner.gameObject.destroyed)
					Call(t.owner, t.method, null);
			foreach (Timer t in coroutines.ToArray())
				if (t.due <= clock && coroutines.Remove(t) && !t.owner.gameObject.destroyed)
					Resume(t);
			Each("LateUpdate");
			GUI.drawnTexture = null;
			Each("OnGUI");
			foreach (Object o in destroyed.ToArray())
				Remove((GameObject)o);
			destroyed.Clear();
			Input.NextFrame();
		}

		// Behaviours that are enabled on active objects; those not yet awake wake first.
		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (b != null && b.enabled && !b.destroyed)
						{
							Awake(b);
							live.Add(b);
						}
					}
			return live;
		}

		// Started behaviours that are still enabled on an active object get the message.
		static void Each(string method)
		{
			foreach (MonoBehaviour b in Live())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					GUIUtility.angle = 0;
					Message(b, method);
				}
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b != null && !b.awoken)
			{
				b.awoken = true;
				Message(b, "Awake");
			}
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.destroyed = true;
			go.transform.parent = null;
			objects.Remove(go);
		}

		internal static void Resume(Timer t)
		{
			try
			{
				if (!t.routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = clock + (wait == null ? 0 : wait.seconds);
			coroutines.Add(t);
		}

		static void Message(MonoBehaviour b, string method)
		{
			if (!b.gameObject.destroyed && Method(b, method, null) != null)
				Call(b, method, null);
		}

		static MethodInfo Method(Component c, string method, object value)
		{
			foreach (MethodInfo m in c.GetType().GetMethods(Methods))
				if (m.Name == method && m.GetParameters().Length == (value == null ? 0 : 1))
					return m;
			return null;
		}

		internal static object Call(Component c, string method, object value)
		{
			MethodInfo m = Method(c, method, value);
			object[] args = null;
			if (value != null)
			{
				Type type = m.GetParameters()[0].ParameterType;
				args = new[] { type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture) };
			}
			// An exception in a script is logged and the frame goes on, as in Unity.
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e);
				return null;
			}
		}

		static void Report(Exception e)
		{
			while (e is TargetInvocationException)
				e = e.InnerException;
			Debug.Log(e.GetType().Name + ": " + e.Message);
		}

		// Calls the method, of any access, on every component of go that has it.
		internal static bool Send(GameObject go, string method, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (Method(c, method, value) != null)
				{
					Call(c, method, value);
					received = true;
				}
			return received;
		}

		// By name or path; inactive objects too when asked, an active one first.
		internal static GameObject Find(string path, bool inactive)
		{
			GameObject found = null;
			foreach (GameObject go in objects)
			{
				Transform t = go.transform;
				string[] names = path.Split('/');
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.name == names[i])
				{
					t = t.parent;
					i--;
				}
				if (i >= 0)
					continue;
				if (go.activeInHierarchy)
					return go;
				if (inactive && found == null)
					found = go;
			}
			return found;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static int loadedLevel { get; private set; }

		// Ends the current scene's objects and has the host build scene n.
		public static void LoadLevel(int n)
		{
			foreach (GameObject go in Engine.objects)
				go.destroyed = true;
			Engine.objects.Clear();
			Engine.invokes.Clear();
			Engine.coroutines.Clear();
			loadedLevel = n;
			Time.timeSinceLevelLoad = 0;
			Engine.buildScene(n);
		}

		/// <summary>
		/// Quit and OpenURL only log here; in Unity they close the player and open the address.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 x 480, whereas Unity gives the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only int prefs, kept in memory for the run; Unity also stores floats and strings and
		/// saves them between runs.
		/// </summary>
		internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>(StringComparer.Ordinal);

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// The file under Resources beside this assembly with that path and any extension, else null.
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (loaded.TryGetValue(type.Name + path, out asset))
				return asset;
			string folder = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Array.Find(Directory.GetFiles(folder), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
			if (file == null)
				return null;
			if (type == typeof(Texture2D))
			{
				// A PNG's width and height stand big-endian at bytes 16 and 20.
				byte[] png = File.ReadAllBytes(file);
				asset = new Texture2D { width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] };
			}
			else
				asset = new AudioClip();
			asset.name = Path.GetFileName(path);
			loaded[type.Name + path] = asset;
			return asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture));
		}
	}
}

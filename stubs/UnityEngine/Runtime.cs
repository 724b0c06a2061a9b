// Stand-in for the Unity engine: the clock, level loading, saved prefs, the log and the attributes
// that the scripts use. The host advances the clock; the engine's frame loop is the host's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; private set; }

		public static float time { get; private set; }

		public static float timeSinceLevelLoad { get; internal set; }

		/// <summary>
		/// The host's part: starts a frame after that many real seconds. The game's clocks move by
		/// it times timeScale, and objects whose destroy delay has run out are destroyed.
		/// </summary>
		public static void Advance(float seconds)
		{
			deltaTime = seconds * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			Object.DestroyDue();
		}
	}

	public static class Application
	{
		/// <summary>The addresses handed to the phone to open, oldest first.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		public static string loadedLevelName { get; private set; } = "";

		/// <summary>The build index of the level; -1 after a load by name, as there are no build settings.</summary>
		public static int loadedLevel { get; private set; } = -1;

		public static void LoadLevel(string name)
		{
			Load(name, -1);
		}

		public static void LoadLevel(int index)
		{
			Load("", index);
		}

		/// <summary>Destroys the level's objects, but those kept with DontDestroyOnLoad, and starts the level clock again.</summary>
		static void Load(string name, int index)
		{
			foreach (GameObject go in GameObject.scene.Where(go => !go.transform.root.gameObject.kept).ToArray())
				go.DestroyNow();
			loadedLevelName = name;
			loadedLevel = index;
			Time.timeSinceLevelLoad = 0f;
		}

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
		}
	}

	/// <summary>Whole numbers by key; Save writes them to a file that the next run reads back.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> ints;

		static Dictionary<string, int> Ints
		{
			get
			{
				if (ints == null)
				{
					ints = new Dictionary<string, int>();
					if (File.Exists(file))
					{
						foreach (string[] pair in File.ReadAllLines(file).Select(line => line.Split('\t')))
							ints[pair[0]] = int.Parse(pair[1]);
					}
				}
				return ints;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Ints[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Ints.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static void DeleteAll()
		{
			Ints.Clear();
		}
	}

	/// <summary>The engine's log, written to standard error.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogWarning(object message, Object context)
		{
			LogWarning(message + " (" + context.name + ")");
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

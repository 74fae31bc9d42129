// Stand-in for the engine services the game calls: Time, Debug, Gizmos, PlayerPrefs,
// Application, Screen, Shader, Resources, TextAsset, Camera, BoxCollider, Animator and the
// SerializeField attribute. Log lines and opened addresses go to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	/// <summary>
	/// Editor drawing: there is no editor, so nothing is drawn.
	/// </summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}

	/// <summary>
	/// Kept in memory; loaded from a plain text file of key=value lines in the working directory
	/// on first use, and written by Save().
	/// </summary>
	public static class PlayerPrefs
	{
		const string fileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(fileName))
					{
						foreach (string line in File.ReadAllLines(fileName))
						{
							int split = line.IndexOf('=');
							if (split > 0)
								values[line.Substring(0, split)] = line.Substring(split + 1);
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			float value;
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(fileName, lines);
		}
	}

	public static class Application
	{
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

		public static event Action quitting;

		/// <summary>
		/// Not a web player: always empty.
		/// </summary>
		public static string absoluteURL
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// The browser is outside: the address is printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			if (quitting != null)
				quitting();
		}

		/// <summary>
		/// Stand-in only: the host registers the code that builds each scene.
		/// </summary>
		public static void RegisterLevel(string name, Action build)
		{
			levels[name] = build;
		}

		/// <summary>
		/// Builds the scene, then wakes its objects as the engine does once a scene is loaded.
		/// </summary>
		public static void LoadLevelAdditive(string name)
		{
			Object.loading++;
			try
			{
				levels[name]();
			}
			finally
			{
				Object.loading--;
			}
			foreach (GameObject go in Object.all.ToArray())
			{
				if (go.transform.parent == null)
					go.Refresh();
			}
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Shader
	{
		/// <summary>
		/// Nothing is rendered, so there is nothing to warm up.
		/// </summary>
		public static void WarmupAllShaders()
		{
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public static class Resources
	{
		/// <summary>
		/// Loads a text asset from the Resources folder beside the program.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
		}

		/// <summary>
		/// Every live object of that type, inactive ones included.
		/// </summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in Object.all.ToArray())
			{
				if (go is T)
					found.Add(go as T);
				found.AddRange(go.GetComponents<T>());
			}
			return found.ToArray();
		}
	}

	public class Camera : Behaviour
	{
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
	}

	public class Animator : Behaviour
	{
		public float[] layerWeights = { 1f };

		public int layerCount
		{
			get { return layerWeights.Length; }
		}

		public void SetLayerWeight(int layerIndex, float weight)
		{
			layerWeights[layerIndex] = weight;
		}
	}
}

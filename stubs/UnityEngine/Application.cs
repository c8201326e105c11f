// Stand-in for UnityEngine's Application, Time, Input, Debug and Resources, and the Android bridge classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English = 10, Japanese = 22, Korean = 23 }

	public static class Application
	{
		// At the end of the frame.
		public static void LoadLevel(string name) => Engine.QueueLoad(name, false);
		public static void LoadLevelAdditive(string name) => Engine.QueueLoad(name, true);

		public static void OpenURL(string url) => Engine.Log("OpenURL " + url);

		public static void Quit()
		{
			Engine.Log("Application.Quit");
			Engine.quitRequested = true;
		}

		public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
		{
			"ko" => SystemLanguage.Korean,
			"ja" => SystemLanguage.Japanese,
			_ => SystemLanguage.English,
		};
	}

	// A frame is 1/60 s of game time at timeScale 1.
	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime => Engine.timeScale / 60f;
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
	}

	public enum KeyCode { Escape = 27, X = 120, Z = 122 }

	// Keys the host pressed for the current frame.
	public static class Input
	{
		public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message == null ? "Null" : message.ToString());
	}

	public static class Resources
	{
		static readonly Dictionary<string, Sprite> placeholders = new Dictionary<string, Sprite>();

		static string LastPart(string path) => path.Substring(path.LastIndexOf('/') + 1);

		// Assets/Resources/<path>.txt beside the program.
		static TextAsset Text(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = LastPart(path) } : null;
		}

		public static Object Load(string path) => (Object)Text(path) ?? Engine.Prefab(path);

		// A sprite is missing art: a blank placeholder named after the path's last part.
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(Sprite))
			{
				if (!placeholders.TryGetValue(path, out Sprite s)) placeholders[path] = s = new Sprite { name = LastPart(path) };
				return (T)(Object)s;
			}
			return Text(path) as T ?? Engine.Prefab(path) as T;
		}
	}

	public class AndroidJavaObject {}

	public class AndroidJavaClass : AndroidJavaObject {}
}

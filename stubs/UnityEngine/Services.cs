// Stand-in for the Unity engine (UnityEngine): time, input, saved settings, resources, logging and
// the screen. The start sets the input for each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Each frame is 1/60 s of real time, scaled by timeScale.</summary>
	public static class Time
	{
		public static float timeScale = 1;

		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		internal static void Advance()
		{
			deltaTime = Engine.FrameTime * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = deltaTime = 0;
			timeScale = 1;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>The keys held and the touches of this frame, as the start sets them.</summary>
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, int> Load()
		{
			if (!File.Exists(FileName))
				return new Dictionary<string, int>();
			return File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static bool HasKey(string key)
		{
			return Load().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return Load().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			var values = Load();
			values[key] = value;
			File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			File.Delete(FileName);
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Registers a prefab under a path; it leaves the running scene.</summary>
		public static void Add(string path, GameObject prefab)
		{
			Engine.TakeOut(prefab);
			assets[path] = prefab;
		}

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}
	}

	public enum LogType
	{
		Log
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application
	{
		/// <summary>Set by Quit; the start ends after that frame.</summary>
		public static bool quitRequested;

		// This is a player, not the editor.
		public static bool isEditor
		{
			get { return false; }
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 800; }
		}

		public static int height
		{
			get { return 480; }
		}
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken;
	}

	public class GUIStyle
	{
	}
}

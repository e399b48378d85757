// Stand-in for the game engine's services (Application, Resources, Input, Screen, Time, PlayerPrefs, GUI, WWW,
// device information, Debug) on a landscape Android phone; the player sets the input for each coming frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool quitRequested { get; private set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { PlayerLoop.pendingLevel = name; }

		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			quitRequested = true;
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>What each prefab holds, by the start of its path; the player registers them.</summary>
		public static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out var found)) return found;
			Object asset;
			switch (path.Split('/')[0])
			{
				case "Level":
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
					asset = File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
					break;
				case "Bgm": case "Sfx": case "Voice":
					asset = new AudioClip { name = path };
					break;
				case "Images": case "Texture":
					asset = new Texture2D { name = path };
					break;
				case "Materials":
					asset = new Material((Shader)null) { name = path };
					break;
				case "Prefab": case "FBXs":
					var prefab = new GameObject(path, false);
					prefabs.FirstOrDefault(p => path.StartsWith(p.Key)).Value?.Invoke(prefab);
					asset = prefab;
					break;
				default:
					asset = null;
					break;
			}
			return loaded[path] = asset;
		}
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
		public static Vector3 acceleration;
		public static DeviceOrientation deviceOrientation;
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Screen
	{
		private static ScreenOrientation _orientation = ScreenOrientation.LandscapeLeft;
		public static int width => 1024;
		public static int height => 768;

		public static ScreenOrientation orientation
		{
			get => _orientation;
			set
			{
				_orientation = value;
				Console.WriteLine("[screen] " + value);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime => 1f / 30f;
		public static float time { get; internal set; }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class GUI
	{
		/// <summary>The label of the button that the player presses in the coming frame.</summary>
		public static string pressed;

		public static bool Button(Rect position, string text) { return text == pressed; }
	}

	public class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task request;
		public string error { get; private set; }

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			var content = new ByteArrayContent(postData);
			foreach (DictionaryEntry header in headers) content.Headers.TryAddWithoutValidation((string)header.Key, (string)header.Value);
			request = Post(url, content);
		}

		private async Task Post(string url, HttpContent content)
		{
			try
			{
				using var response = await client.PostAsync(url, content);
				Console.WriteLine("[http] POST " + url + " " + (int)response.StatusCode);
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				Console.WriteLine("[http] POST " + url + " failed");
				error = e.Message;
			}
		}

		internal void Wait() { request.Wait(); }
	}

	public static class SystemInfo
	{
		public static string operatingSystem => "Android OS 2.3.3 / API-10";
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
		public static string systemName => "Android OS";
		public static string uniqueIdentifier => "stand-in-device-id";
		public static string model => "Stand-in Phone";
		public static iPhoneGeneration generation => iPhoneGeneration.Unknown;
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}

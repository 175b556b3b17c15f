// Stand-in for the Unity engine's devices, input, assets and application (not Unity itself).
// The host sets what a device would give (screen size, language, keys pressed for the next frame) and
// reads what the game did with them (GUI.drawn, AudioSource.played, Handheld.vibrations) as plain fields.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class GUI
	{
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static List<(Rect position, Texture image)> drawn = new List<(Rect, Texture)>();

		public static void DrawTexture(Rect position, Texture image) { drawn.Add((position, image)); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>Keys and mouse buttons pressed for the next frame.</summary>
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static HashSet<int> buttonsDown = new HashSet<int>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
	}

	public enum SystemLanguage { English, French, German, Russian, Spanish, Unknown }

	public static class Application
	{
		public static int loadedLevel;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		internal static int levelToLoad = -1;

		/// <summary>The scene is cleared and the level counted as loaded at the end of the frame.</summary>
		public static void LoadLevel(int index) { levelToLoad = index; }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return new AsyncOperation();
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get { return Application.levelToLoad < 0; } }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Resources
	{
		/// <summary>A text asset from the Resources folder beside the program, or null.</summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*") : new string[0];
			return files.Length == 0 ? null : new TextAsset { name = path, text = File.ReadAllText(files[0]) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Handheld
	{
		public static int vibrations;
		public static void Vibrate() { vibrations++; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip played, in order.</summary>
		public static List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public class AnimationClip : Object { }

	public enum WrapMode { Once, Loop }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		/// <summary>The clip last played.</summary>
		public string playing;
		Dictionary<string, AnimationState> states;

		public AnimationState this[string name]
		{
			get
			{
				if (states == null) states = new Dictionary<string, AnimationState>();
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string animation) { playing = animation; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Screen.height / 2f, tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
			var direction = new Vector3((position.x - Screen.width / 2f) / half * tan, (position.y - half) / half * tan, 1);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}
}

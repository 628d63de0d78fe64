// Stand-in for the Unity engine, not Unity's code: input, screen and camera, scenes and settings,
// logging, and the sound, animation and art objects. There is no renderer and no sound device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// What the host put into this frame.
	/// </summary>
	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}

		public static Touch GetTouch(int index)
		{
			return Engine.touches[index];
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return Engine.objects.Find(camera => camera.tag == "MainCamera" && camera.activeInHierarchy)?.GetComponent<Camera>(); }
		}

		/// <summary>
		/// The ray from the camera through a screen point, with a 60 degree vertical view.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float spread = MathF.Tan(MathF.PI / 6);
			Vector3 view = new Vector3((position.x / Screen.width * 2 - 1) * spread * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * spread, 1);
			return new Ray(transform.position, transform.TransformDirection(view));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.sceneToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("URL opened: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Kept for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("Debug.Log: " + message);
		}

		/// <summary>
		/// Draws nothing: there is no renderer.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Sprite : Object { }

	/// <summary>
	/// Plays nothing: there is no sound device.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
	}

	/// <summary>
	/// Keeps the clip last played or crossfaded.
	/// </summary>
	public class Animation : Behaviour
	{
		public string playing { get; private set; }

		public void Play(string animation) { playing = animation; }
		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public bool IsPlaying(string animation) { return playing == animation; }
	}

	public class HideInInspector : Attribute { }

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}
}

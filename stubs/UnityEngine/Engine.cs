// Stand-in for the Unity engine, not Unity's code: the host's side of it. The host fills the scene
// table, puts input into the next frame and runs the frames; the engine does the rest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Scene name to the builder that makes that scene's objects.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double resumeAt;
		}

		internal static readonly List<Component> waking = new List<Component>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static string sceneToLoad;
		static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static double now;

		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		public static void AddTouch(Touch touch)
		{
			touches.Add(touch);
		}

		/// <summary>
		/// One frame: new scripts wake and start, then Update, coroutines, triggers, destruction and a
		/// pending scene load. Input put in before it counts for this frame only.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;

			List<Component> woken = waking.FindAll(component => component.gameObject.activeInHierarchy);
			waking.RemoveAll(woken.Contains);
			foreach(Component component in woken)
			{
				Send(component, "Awake");
				Send(component, "OnEnable");
			}
			foreach(Component component in woken)
			{
				Send(component, "Start");
				component.started = true;
			}

			foreach(GameObject gameObject in objects.ToArray())
			{
				foreach(Component component in gameObject.components.ToArray())
				{
					if(component && component.started && gameObject.activeInHierarchy && (!(component is Behaviour behaviour) || behaviour.enabled))
						Send(component, "Update");
				}
			}

			foreach(Routine running in routines.ToArray())
			{
				if(!routines.Contains(running))
					continue;
				if(!running.owner || !running.owner.gameObject.activeInHierarchy)
					routines.Remove(running);
				else if(now + 1e-6 >= running.resumeAt && !Advance(running))
					routines.Remove(running);
			}

			List<Collider> colliders = ActiveColliders();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if(!a.isTrigger && !b.isTrigger)
						continue;
					if(Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						contacts.Remove((a, b));
					else if(contacts.Add((a, b)))
					{
						a.SendMessage("OnTriggerEnter", b);
						b.SendMessage("OnTriggerEnter", a);
					}
				}
			}

			foreach(Object obj in toDestroy.ToArray())
				Remove(obj);
			toDestroy.Clear();

			if(sceneToLoad != null)
				LoadScene();
			keysDown.Clear();
			touches.Clear();
		}

		/// <summary>
		/// Every object goes, then the scene's builder makes the new ones.
		/// </summary>
		static void LoadScene()
		{
			string scene = sceneToLoad;
			sceneToLoad = null;
			if(!scenes.ContainsKey(scene))
			{
				Debug.Log("Scene '" + scene + "' couldn't be loaded");
				return;
			}
			foreach(GameObject gameObject in objects.ToArray())
				Remove(gameObject);
			routines.Clear();
			waking.Clear();
			contacts.Clear();
			Application.loadedLevelName = scene;
			scenes[scene]();
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if(obj is Component component)
				component.gameObject.components.Remove(component);
			if(obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				foreach(Component part in gameObject.components)
					part.destroyed = true;
				for(int i = 0; i < gameObject.transform.childCount; i++)
					Remove(gameObject.transform.GetChild(i).gameObject);
			}
		}

		/// <summary>
		/// The colliders of active objects, for triggers and casts.
		/// </summary>
		internal static List<Collider> ActiveColliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach(GameObject gameObject in objects)
			{
				Collider collider = gameObject.GetComponent<Collider>();
				if(collider && gameObject.activeInHierarchy)
					colliders.Add(collider);
			}
			return colliders;
		}

		internal static bool Advance(Routine running)
		{
			if(!running.routine.MoveNext())
				return false;
			running.resumeAt = now + ((running.routine.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}

		/// <summary>
		/// Calls a message such as Update on a component, when its class has one, private included.
		/// </summary>
		internal static void Send(Component component, string message, params object[] args)
		{
			(Type, string) key = (component.GetType(), message);
			if(!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null && !component.destroyed)
				method.Invoke(component, method.GetParameters().Length == 0 ? null : args);
		}
	}
}

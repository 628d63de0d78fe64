// Stand-in for the Unity engine, not Unity's code: the objects, components and scripts, with only
// the members that the game's scripts and its host call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// False for null and for a destroyed object, as in `if(dieSound)`.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Null is ignored. The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if(obj)
				Engine.toDestroy.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.SetActive(source.activeSelf);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Awake, OnEnable and Start come at the start of the next frame, once the host has set the
		/// fields, as the editor's values are in place before a scene's scripts wake.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.waking.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T found && !component.destroyed)
					return found;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(component => component is T && !component.destroyed).ConvertAll(component => (T)component).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Calls the method, private too, on every script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach(Component component in gameObject.components.ToArray())
				Engine.Send(component, methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield at once; the rest follows frame by frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine running = new Engine.Routine { owner = this, routine = routine };
			if(Engine.Advance(running))
				Engine.routines.Add(running);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.routines.RemoveAll(running => running.routine == routine);
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(running => running.owner == this);
		}
	}

	/// <summary>
	/// Waits in scaled time: with timeScale 0 it never ends.
	/// </summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Setting the parent keeps the world position and rotation; children follow their parent.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Turns about the object's own axes.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}
}

// The start: it plays Unity's part for the game's scripts and no more. It loads the first scene,
// runs frames at 30 a second and takes a player's commands from standard input, one a line; after
// each it prints what the player sees. Ads, analytics, URLs, quitting and Debug.Log print as they
// happen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	const float FrameTime = 1f / 30;

	public static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// As in Unity, a fault is reported and the game goes on.
			try { Do(line); }
			catch(Exception fault) { Console.WriteLine("Exception: " + (fault.InnerException ?? fault).Message); }
			Console.WriteLine(Screen());
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Application.LoadLevel("Main_Menu");
		Engine.Frame(FrameTime);
		Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Runs one command, then its frames: one, or as many as wait asks. A scene that loads gets one
	/// more frame, so that its scripts have started before the screen is shown.
	/// </summary>
	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject scene = Engine.objects.FirstOrDefault();
		float seconds = FrameTime;
		switch(words.FirstOrDefault())
		{
			case null:
				return;
			case "press":
				if(!Press(words[1], words.Skip(2).Select(word => (object)int.Parse(word)).ToArray()))
					return;
				break;
			case "escape":
				Engine.PressKey(KeyCode.Escape);
				break;
			case "wait":
				seconds = Number(words[1]);
				break;
			case "slider":
				SceneInputManager screens = Find("SceneInputManager").GetComponent<SceneInputManager>();
				screens.SensitivitySlider.value = Number(words[1]);
				screens.setSensitivity();
				break;
			case "touch":
				Engine.AddTouch(new Touch { position = new Vector2(Number(words[1]), Number(words[2])), deltaPosition = new Vector2(Number(words[3]), Number(words[4])) });
				break;
			case "goto":
				Find("Player").transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
				break;
			case "shoot":
				if(!Shoot(words[1], words.Length > 2 ? Number(words[2]) : 50))
					return;
				break;
			case "set":
				FieldInfo field = typeof(Constants).GetField(words[1]);
				field.SetValue(null, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "look":
				Look();
				return;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				return;
		}
		for(int frame = 0; frame < Math.Max(1, Math.Round(seconds / FrameTime)) && !Engine.quit; frame++)
			Engine.Frame(FrameTime);
		// The gun fires for one frame.
		Constants.playerFiring = false;
		if(Engine.objects.FirstOrDefault() != scene)
			Engine.Frame(FrameTime);
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.Find(gameObject => gameObject.name == name);
	}

	/// <summary>
	/// A button's click: the public handler of that name on the scene's scripts. A button that is
	/// not on the screen can't be pressed.
	/// </summary>
	static bool Press(string handler, object[] args)
	{
		List<GameObject> buttons = Engine.objects.FindAll(gameObject => gameObject.name == handler && gameObject.GetComponent<Button>());
		if(buttons.Count > 0 && !buttons.Exists(button => button.activeInHierarchy))
		{
			Console.WriteLine(handler + " is not on the screen");
			return false;
		}
		foreach(GameObject gameObject in Engine.objects.ToArray())
		{
			foreach(MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
			{
				MethodInfo method = script.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if(method != null && method.GetParameters().Length == args.Length)
				{
					method.Invoke(script, args);
					return true;
				}
			}
		}
		Console.WriteLine("No " + handler + " here");
		return false;
	}

	/// <summary>
	/// What the player's gun does on a hit: the shot is heard, and the enemy or friendly hit takes
	/// the damage.
	/// </summary>
	static bool Shoot(string name, float damage)
	{
		GameObject target = Find(name);
		Transform player = Find("Player")?.transform;
		if(!target || !player)
		{
			Console.WriteLine("Nothing called " + name + " to shoot");
			return false;
		}
		Constants.playerFiring = true;
		NPCDamage enemy = target.GetComponent<NPCDamage>();
		if(enemy)
			enemy.ApplyDamage(damage, (target.transform.position - player.position).normalized, player.position, player, true);
		else
			target.GetComponent<FriendlyDamage>()?.ApplyDamage();
		return true;
	}

	/// <summary>
	/// The level's things: where each stands and faces, its animation and its hit points.
	/// </summary>
	static void Look()
	{
		foreach(GameObject thing in Engine.objects)
		{
			if(!thing.activeInHierarchy || !(thing.GetComponent<Collider>() || thing.GetComponent<Camera>() || thing.GetComponent<rotateVehicleTire>() || thing.name.EndsWith("(Clone)")))
				continue;
			(float yaw, float pitch) = Facing(thing.transform);
			string seen = string.Format(CultureInfo.InvariantCulture, "{0} at {1} facing {2:F0}, up {3:F0}", thing.name, thing.transform.position, yaw, pitch);
			if(thing.GetComponent<Animation>()?.playing != null)
				seen += ", " + thing.GetComponent<Animation>().playing;
			if(thing.GetComponent<NPCDamage>())
				seen += ", hit points " + thing.GetComponent<NPCDamage>().hitPoints;
			if(thing.GetComponent<FPSPlayer>())
				seen += ", hit points " + thing.GetComponent<FPSPlayer>().hitPoints;
			Console.WriteLine(seen);
		}
	}

	/// <summary>
	/// Degrees to the right of ahead and above level.
	/// </summary>
	public static (float yaw, float pitch) Facing(Transform thing)
	{
		Vector3 forward = thing.TransformDirection(Vector3.forward);
		return (MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, MathF.Asin(Math.Clamp(forward.y, -1, 1)) * 180 / MathF.PI);
	}

	/// <summary>
	/// The scene's name and its UI that is showing, with texts and values; the fade, and whether
	/// time stands still.
	/// </summary>
	public static string Screen()
	{
		List<string> seen = new List<string> { Application.loadedLevelName };
		foreach(GameObject shown in Engine.objects)
		{
			if(!shown.activeInHierarchy)
				continue;
			if(shown.GetComponent<Text>())
				seen.Add(shown.name + " \"" + shown.GetComponent<Text>().text + "\"");
			else if(shown.GetComponent<Slider>())
				seen.Add(shown.name + " " + shown.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture));
			else if(shown.GetComponent<Image>())
				seen.Add(shown.name + (shown.GetComponent<Image>().sprite ? " " + shown.GetComponent<Image>().sprite.name : ""));
			else if(shown.GetComponent<Button>())
				seen.Add(shown.name);
			else if(shown.GetComponent<iTween>())
				seen.Add("fade " + shown.GetComponent<iTween>().alpha.ToString("F2", CultureInfo.InvariantCulture));
		}
		if(Time.timeScale == 0)
			seen.Add("(time stands still)");
		return string.Join(" | ", seen);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}

// Plays the game through the example, as a player types its commands. The engine's state is the
// process's, so the tests run one at a time, each from a fresh start of the game.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	/// <summary>
	/// What the game printed: ads, analytics, URLs, quitting and Debug.Log.
	/// </summary>
	protected readonly StringWriter printed = new StringWriter();

	/// <summary>
	/// Constants' statics as a new process has them.
	/// </summary>
	static readonly FieldInfo[] state = typeof(Constants).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] fresh = Array.ConvertAll(state, field => field.GetValue(null));

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		for(int i = 0; i < state.Length; i++)
			state[i].SetValue(null, fresh[i]);
		Time.timeScale = 1;
		Engine.quit = false;
		Console.SetOut(printed);
	}

	/// <summary>
	/// A new run of the game; a stored highest level stands for earlier runs.
	/// </summary>
	protected static void Begin(int maxLevel = 0, bool rated = false)
	{
		if(maxLevel > 0)
			PlayerPrefs.SetInt("MaxLevel", maxLevel);
		if(rated)
			PlayerPrefs.SetInt("RatedUs", 1);
		Game.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach(string command in commands)
			Game.Do(command);
	}

	/// <summary>
	/// From the main menu through the weapon and level choice and the briefing into the level.
	/// </summary>
	protected static void PlayLevel(int level, int weaponButton = 0)
	{
		Do("press Play", "press ChangeWeapon " + weaponButton, "press Select", "press SelectLevel " + level, "press Select", "press ok");
	}

	protected static GameObject Find(string name) { return Game.Find(name); }
	protected static bool Shown(string name) { return Find(name).activeInHierarchy; }
	protected static Vector3 At(string name) { return Find(name).transform.position; }
	protected static float Health { get { return Find("Health").GetComponent<Slider>().value; } }
	protected static string Timer { get { return Find("Timer").GetComponent<Text>().text; } }
	protected static (float yaw, float pitch) Facing(string name) { return Game.Facing(Find(name).transform); }
}

// The scenes as the editor lays them out: each builder makes the objects that its scripts use and
// sets their fields, as a scene file would.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	static GameObject canvas;

	public static void Register()
	{
		Engine.scenes["Main_Menu"] = MainMenu;
		Engine.scenes["Weapon_Selection"] = WeaponSelection;
		Engine.scenes["Level_Selection"] = LevelSelection;
		Engine.scenes["Objective"] = Objective;
		for(int i = 1; i <= 10; i++)
		{
			int level = i;
			Engine.scenes["Scene" + level] = () => Level(level);
		}
	}

	static void MainMenu()
	{
		MainMenuScript menu = Script<MainMenuScript>();
		menu.MenuBG = Ui<Image>("MenuBG");
		menu.ExitBG = Panel("ExitBG", "Yes No");
	}

	static void WeaponSelection()
	{
		WeaponSelectionScript weapons = Script<WeaponSelectionScript>();
		for(int i = 0; i < 5; i++)
			weapons.okImage[i] = Ui<Image>("Tick" + (i + 1));
		weapons.SelectButton = Ui<Button>("Select");
	}

	static void LevelSelection()
	{
		LevelSelectionScript levels = Script<LevelSelectionScript>();
		levels.levelImage = Ui<Image>("LevelImage");
		for(int i = 0; i < 10; i++)
		{
			levels.lockImage[i] = Ui<Image>("Lock" + (i + 1));
			levels.SelectedImage[i] = Ui<Image>("Tick" + (i + 1));
			levels.levelImageSprites[i] = new Sprite { name = "Level" + (i + 1) };
		}
		levels.SelectButton = Ui<Button>("Select");
		levels.LockBG = Panel("LockBG", "ok");
	}

	static void Objective()
	{
		ObjectiveScript briefing = Script<ObjectiveScript>();
		briefing.ObjectiveText = Ui<Text>("ObjectiveText");
		briefing.loadingBG = Ui<Image>("LoadingBG");
		briefing.okSound = new AudioClip { name = "ok" };
	}

	/// <summary>
	/// The one layout of Scene1 to Scene10. The player stands at the origin; the patrolling enemy
	/// walks toward and away from it beyond its detection distance, the second enemy stands within
	/// its firing range, and the vehicle and the escorted NPC make for the "NPCTarget" trigger.
	/// </summary>
	static void Level(int level)
	{
		SceneInputManager screens = Script<SceneInputManager>();
		GameObject manager = screens.gameObject;
		manager.AddComponent<PlayAudioAtPos>();
		Ui<Button>("Pause");
		screens.PauseMenu = Panel("PauseMenu", "Resume Restart MainMenu");
		screens.SensitivitySlider = Ui<Slider>("Sensitivity", screens.PauseMenu);
		screens.LevelFailedBG = Panel("LevelFailedBG", "Restart MainMenu");
		screens.LevelCompletedBG = Panel("LevelCompletedBG", "Next Restart MainMenu");
		screens.LetUSKnowBG = Panel("LetUSKnowBG", "RateUS NoThanks RemindMeLater");

		GameObject player = Body("Player", Vector3.zero, 1);
		player.tag = "Player";
		player.AddComponent<FPSPlayer>();
		player.AddComponent<healthDisplay>().healthSlider = Ui<Slider>("Health");
		SelectWeapon weapons = player.AddComponent<SelectWeapon>();
		for(int i = 0; i < 5; i++)
			(weapons.Guns[i] = Child("Gun" + (i + 1), player, Vector3.zero)).AddComponent<WeaponBehavior>();
		player.AddComponent<TargerTriggerChecker>();
		GameObject view = Child("Main Camera", player, new Vector3(0, 1.6f, 0));
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		view.AddComponent<SmoothRotationScript>();

		LevelObjective objective = manager.AddComponent<LevelObjective>();
		objective.timeText = Ui<Text>("Timer");
		objective.TotalKills = 2;
		objective.TotalTime = 2;
		// Levels whose briefing sends the player somewhere, or to destroy something, have a
		// second goal.
		objective.anotherTarget = level == 2 || level == 4 || level == 5 || level == 6 || level == 9;
		objective.objectToDestroy = level == 5 || level == 9 ? 1 : 0;
		enableTargetText hint = manager.AddComponent<enableTargetText>();
		hint.targetText = Ui<Image>("TargetHint");
		hint.target = Body("Target", new Vector3(-20, 0, -10), 2, true);
		hint.target.tag = "target";

		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		GameObject flash = Child("MuzzleFlash", prefabs, Vector3.zero);

		GameObject path = new GameObject("Path1");
		path.transform.position = new Vector3(5, 0, 60);
		Child("Waypoint1", path, Vector3.zero);
		Child("Waypoint2", path, new Vector3(0, 0, -20));
		NavMeshTarget patrol = Enemy("Enemy1", path.transform.position, player, flash);
		patrol.PlayerDetectionDistance = 30;
		patrol.PlayerShootDistance = 15;
		patrol.GetComponent<hoMove>().path2 = path.transform;
		detectFiring hearing = patrol.gameObject.AddComponent<detectFiring>();
		hearing.player = player;
		hearing.playerDetectionDistance = 50;

		NavMeshTarget guard = Enemy("Enemy2", new Vector3(-30, 0, 10), player, flash);
		fireAtSniper returnFire = guard.gameObject.AddComponent<fireAtSniper>();
		returnFire.sniper = player;
		returnFire.detectionDistance = 40;
		returnFire.NPCFireRate = 2;
		returnFire.muzzleFlash = flash;
		returnFire.MuzzleFlashSpawn = guard.MuzzleFlashSpawn;

		Body("Friendly", new Vector3(10, 0, 10), 0.5f).AddComponent<FriendlyDamage>();

		GameObject escape = Body("NPCTarget", new Vector3(-40, 0, -220), 1, true);
		escape.tag = "NPCTarget";
		GameObject vehicle = Body("Vehicle", new Vector3(-40, 0, -20), 1.5f);
		vehicle.AddComponent<NavMeshAgent>();
		vehicle.AddComponent<VehicleMovementScript>().target = escape;
		Child("FrontWheels", vehicle, new Vector3(0, 0, 1.5f)).AddComponent<rotateVehicleTire>();
		Child("RearWheels", vehicle, new Vector3(0, 0, -1.5f)).AddComponent<rotateVehicleTire>();
		// Only the levels whose briefing has the enemy getting away have the vehicle.
		vehicle.SetActive(level == 3 || level == 7 || level == 10);
		GameObject escort = Body("Escort", new Vector3(-25, 0, -210), 0.5f);
		escort.AddComponent<NavMeshAgent>();
		escort.AddComponent<MoveToTarget>().target = escape;
	}

	/// <summary>
	/// A scene's script on its own object, with the AudioSource that its clicks play through, and
	/// the scene's canvas.
	/// </summary>
	static T Script<T>() where T : Component, new()
	{
		canvas = new GameObject("Canvas");
		GameObject owner = new GameObject(typeof(T).Name);
		owner.AddComponent<AudioSource>();
		return owner.AddComponent<T>();
	}

	/// <summary>
	/// A UI element on the canvas or on a panel.
	/// </summary>
	static T Ui<T>(string name, GameObject panel = null) where T : Component, new()
	{
		return Child(name, panel ?? canvas, Vector3.zero).AddComponent<T>();
	}

	/// <summary>
	/// A panel with its buttons, each named after the handler that it calls.
	/// </summary>
	static GameObject Panel(string name, string buttons)
	{
		GameObject panel = Ui<Image>(name).gameObject;
		foreach(string button in buttons.Split(' '))
			Ui<Button>(button, panel);
		return panel;
	}

	static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	/// <summary>
	/// A thing in the level with its collider.
	/// </summary>
	static GameObject Body(string name, Vector3 position, float radius, bool trigger = false)
	{
		GameObject body = new GameObject(name);
		body.transform.position = position;
		Collider collider = body.AddComponent<Collider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		return body;
	}

	/// <summary>
	/// An enemy on layer 9 with a body, animation, patrol and navigation, and the AI that sweeps
	/// for the player and shoots from its muzzle.
	/// </summary>
	static NavMeshTarget Enemy(string name, Vector3 position, GameObject player, GameObject flash)
	{
		GameObject enemy = Body(name, position, 0.5f);
		enemy.layer = 9;
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<Animation>();
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<hoMove>();
		enemy.AddComponent<NPCDamage>().removeBody = true;
		NavMeshTarget ai = enemy.AddComponent<NavMeshTarget>();
		ai.player = player;
		ai.playerLookAtPosition = player;
		ai.ShootPoint = Child("ShootPoint", enemy, Vector3.zero);
		// The sweep turns 93 degrees from here, so it starts 45 degrees left of ahead.
		ai.ShootPoint.transform.localRotation = Quaternion.Euler(0, -45, 0);
		ai.muzzleFlash = flash;
		ai.MuzzleFlashSpawn = Child("MuzzleFlashSpawn", enemy, new Vector3(0, 1.5f, 0.8f)).transform;
		return ai;
	}
}

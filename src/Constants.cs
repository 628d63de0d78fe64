/*
 * Static fields hold the game state shared across scenes, because statics keep their values when a
 * new scene loads. Gameplay scripts raise flags such as levelFailed and levelCompleted, and
 * SceneInputManager polls and clears them each frame.
 */
using UnityEngine;

public class Constants : MonoBehaviour 
{
	public static float touchSensitivity = 1.0f;
	/// <summary>
	/// NPCDamage.Die increments this, LevelObjective.Start resets it to 0, and LevelObjective
	/// compares it with TotalKills.
	/// </summary>
	public static int killsInLevl = 0;
	public static int KillsTarget;
	public static float MaxLevelTime;

	public static int currentLevel = 1;
	public static Constants Cons;
	public static bool ratedUS = false;
	public static bool zoomed = false;
	public static bool playerFiring = false;
	public static bool NPCFiring = false;
	public static int objectsDestroyed = 0;
	public static int currentWeapon = 0;
	public static bool PathClearToMove = false;

	public static bool targetCompleted = false;
	public static bool levelStarted;
	public static bool AlllevelsCompleted = false;
	public static bool levelFailed = false;
	public static bool levelCompleted = false;
	public static bool levelRestarting = false;
	public static bool Paused = false;
	public static bool GameOver = false;

	public static int HighestLevelTobeUnlocked;

	public static void LoadGameLevel (int i)
	{
		// Scene names are "Scene" plus the level number, so level 3 loads "Scene3".
		Application.LoadLevel("Scene" + i);
	}
}

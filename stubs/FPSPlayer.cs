// Stand-in for the FPS player package, not its code: the player's hit points, which enemy fire
// lowers.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	/// <summary>
	/// Starts at the 300 that healthDisplay shows.
	/// </summary>
	public float hitPoints = 300f;

	/// <summary>
	/// Lowers the hit points and hands them to the player's health bar; reaching zero fails the
	/// level, and hits after that are ignored.
	/// </summary>
	public void ApplyDamage(float damage)
	{
		if(hitPoints <= 0)
			return;
		hitPoints = Mathf.Clamp(hitPoints - damage, 0, hitPoints);
		GetComponent<healthDisplay>().health = hitPoints;
		if(hitPoints <= 0)
			Constants.levelFailed = true;
	}
}

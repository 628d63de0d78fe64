// Stand-in for the FPS package's weapon, not its code: whether the player carries the gun.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
	public bool haveWeapon;
}

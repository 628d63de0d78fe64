/*
 * Grants the gun chosen in Constants.currentWeapon at level start, reading the value as 1-based so
 * that weapon 1 is Guns[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectWeapon : MonoBehaviour 
{
	public GameObject[] Guns = new GameObject[5];
	// Use this for initialization
	void Start () 
	{
		Guns[Constants.currentWeapon-1].GetComponent<WeaponBehavior>().haveWeapon = true;
	}
}

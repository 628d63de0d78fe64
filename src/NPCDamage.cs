/*
 * Tracks an NPC's hit points and handles its death. ApplyDamage turns the NPC toward the attacker,
 * lowers hit points to no less than 0 and keeps the attack vectors. At 0 it sends "Die", which
 * counts a kill for LevelObjective, pushes a rigidbody hit along the attack line, stops movement
 * and plays the death animation.
 */
using UnityEngine;
using System.Collections;

public class NPCDamage : MonoBehaviour 
{
	public Transform deadBody ;
	private float initialHitPoints;
	public float hitPoints = 100.0f;
	public float bodyStayTime = 15.0f;
	
	[Tooltip("Determine if this object or parent should be removed on death. This is to allow for different hit detection collider types as children of NPC parent.")]
	public bool notParent = false;					// remove parent or remove this object on death.
	
	[Tooltip("Should this NPC's body be removed after Body Stay Time?")]
	public bool removeBody;
	
	private LayerMask		raymask = 1 << 9;
	private Animation		anim;
	public GameObject UAV;
	
	private Vector3			attackerPos2;
	private Vector3			attackDir2;
	public AnimationClip 	deadAnim;
	public AudioClip 		dieSound;
	private Transform 		myTransform;
	private GameObject dead;
	[HideInInspector]		public bool isDead = false;

	void OnEnable()
	{
		myTransform = transform;
		initialHitPoints = hitPoints;
		
	}

	void OnStart()
	{
		anim = GetComponent<Animation>();
	}

	IEnumerator RemoveDeadBody()
	{
		yield return new WaitForSeconds(bodyStayTime);
		Destroy(gameObject);
	}
	// This function receives calls on NPC getting hurt
	public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer)
	{
		// Hits on an NPC already at 0 are ignored, so a dead NPC is not counted as a kill twice.
		if(hitPoints <= 0) return;
		transform.LookAt(attackerPos);

		// Example: 30 damage on 100 leaves 70. 30 damage on 20 would go below zero, so the value
		// is set to 0 instead.
		if(hitPoints-damage>0)
		{ 
			hitPoints -= damage;
		}
		else
		{ 
			hitPoints  = 0;

		}
		attackDir2 = attackDir;
        attackerPos2 = attackerPos;
		if(hitPoints <= 0)
			SendMessage("Die");
	}	
	
	void Die()// NPC dying
	{	
		Constants.killsInLevl ++;

        Destroy(UAV);
		//========================SOUND
		
		if(dieSound)
		{

			PlayAudioAtPos.instance.PlayClipAt(dieSound, this.transform.position,1.0f,1.0f,1.0f);
		}

		//========================GETTING HIT&FALL BACK OFF SOLDIER
		
		RaycastHit hit;
		
		// The sphere cast starts at the attacker and follows the attack direction for up to 750
		// units, against layer 9 only. A rigidbody it hits gets an impulse of ten times that
		// direction, except when the direction's x part is exactly 0.
		if(Physics.SphereCast(attackerPos2,0.2f,attackDir2, out hit, 750, raymask))
		{
			if(hit.rigidbody && attackDir2.x != 0.0f)
				hit.rigidbody.AddForce(attackDir2 * 10, ForceMode.Impulse);
		}
		//=============================

		GetComponent<NavMeshTarget>().enabled = false;
		GetComponent<hoMove>().Stop();
		GetComponent<NavMeshAgent>().Stop();

			GetComponent<Animation>().Play("Death");
			isDead = true;
			// With removeBody set, the whole object is destroyed bodyStayTime seconds after the death animation starts.
			if(removeBody)
				StartCoroutine(RemoveDeadBody());
	}	

	public void StopAllScripts()
	{
		GetComponent<hoMove>().enabled = false;
		GetComponent<NavMeshAgent>().enabled= false;
	}
}

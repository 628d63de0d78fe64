/*
 * Drives an enemy soldier's search, chase and fire. While the player is within
 * PlayerDetectionDistance, a sweeping sphere cast from ShootPoint looks for the "Player" tag. A
 * hit stops and disables hoMove and hands control to the NavMeshAgent, which closes to
 * PlayerShootDistance, then faces the player and damages it on a timer. Beyond that distance the
 * NPC walks back to hoMove's path2, and on reaching its first child it resumes patrolling that
 * path in ping-pong mode.
 */
using UnityEngine;
using System.Collections;

public class NavMeshTarget : MonoBehaviour 
{
	public float PlayerDetectionDistance;
	public float PlayerShootDistance;
	public AudioClip fireSound;

	private float startTime;
	public float hitDamageToPlayer;
	Vector3 looktAt;
	float stopDist;
 
	public GameObject ShootPoint;
	public Quaternion rotation;
	NavMeshAgent agent;

	public GameObject player;
	public GameObject muzzleFlash;
	public Transform MuzzleFlashSpawn;
	public GameObject playerLookAtPosition;

	[HideInInspector] public bool playerFound = false;
	float distance;
	int i =-15;
	float fireRate = 1f;
	LayerMask lm = 1<<22;

	// Use this for initialization
	void Start () 
	{	
		// Inverting the mask makes the sphere cast hit every layer except 22.
		lm = ~lm;
		rotation = ShootPoint.transform.rotation;
		// Start overwrites any Inspector value with 10.
		hitDamageToPlayer = 10;
		playerFound = false;
		agent = GetComponent<NavMeshAgent>();
	}

	IEnumerator fire()
	{
		GetComponent<Animation>().CrossFade("Shot_Rifle0",0.2f);
		if(fireSound)
		{
			PlayAudioAtPos.instance.PlayClipAt(fireSound, this.transform.position,1.0f,1.0f,1.0f);
		}
		
			// The muzzle flash is spawned at MuzzleFlashSpawn and removed 0.3 seconds later.
			GameObject mf = Instantiate(muzzleFlash, MuzzleFlashSpawn.position, MuzzleFlashSpawn.rotation) as GameObject;
			yield return new WaitForSeconds(0.3f);
			Destroy(mf);
	}


	// Update is called once per frame
	void Update () 
	{
		distance = Vector3.Distance(player.transform.position, this.transform.position);
		if(distance < PlayerDetectionDistance)
		{
			RaycastHit hit;
			Vector3 forward = ShootPoint.transform.TransformDirection(Vector3.forward);

			if(playerFound == true)
			{
				agent.SetDestination(player.transform.position); 
				agent.Resume();
				agent.stoppingDistance = PlayerShootDistance;
			}
			ShootPoint.transform.position = new Vector3(ShootPoint.transform.position.x, playerLookAtPosition.transform.position.y, ShootPoint.transform.position.z);
			
			// The ray sweeps 3 degrees per frame. i runs from -15 to 15, giving 31 turns or 93
			// degrees; at 16 it resets and turns back 93 degrees. The forward vector was taken
			// before this turn, so the cast uses the previous frame's heading.
			if(i <16)
			{
				ShootPoint.transform.Rotate(new Vector3(0,3, 0));
				i = i+1;
			}
			else
			{
				i = -15;
				ShootPoint.transform.Rotate(new Vector3(0,-93, 0));
			}

			Debug.DrawRay(ShootPoint.transform.position, forward*100, Color.green);
			if(Physics.SphereCast(ShootPoint.transform.position,0.25f,forward, out hit,50, lm))
			{
				if(hit.collider.gameObject.tag == "Player")
				{
					playerFound = true;
					if(GetComponent<hoMove>().enabled == true)
					{
						GetComponent<hoMove>().Stop();
						GetComponent<hoMove>().enabled = false;
					}
				}
				if(GetComponent<hoMove>().enabled == false)
				{
					if(distance <= agent.stoppingDistance)
					{
						agent.Stop();
						if(distance>5)
						{
							this.transform.LookAt(playerLookAtPosition.transform.position);
						}
						else
						{
							this.transform.LookAt(new Vector3(playerLookAtPosition.transform.position.x, 0, playerLookAtPosition.transform.position.z));
						}
						GetComponent<Animation>().CrossFade("Shot_Rifle0",0.2f);	
						// startTime sums the time spent in range and is only ever increased, while
						// fireRate grows by 1.5 after each shot. Shots therefore fall at 1, 2.5, 4
						// and so on seconds of total in-range time.
						startTime += Time.deltaTime;
						if(hit.collider.gameObject.tag == "Player" && startTime > fireRate)
						{
							 StartCoroutine(fire());
							Constants.NPCFiring = true;
							player.GetComponent<FPSPlayer>().ApplyDamage(hitDamageToPlayer);
							fireRate = fireRate + 1.5f;	
						}
					}
					else
					{
						agent.Resume();
						if(!GetComponent<Animation>().IsPlaying("Run_Rifle"))
						{
							GetComponent<Animation>().CrossFade("Run_Rifle",0.4f);
							Constants.NPCFiring = false;
						}
					}
				}

			}
		}
		else if(distance > PlayerDetectionDistance && GetComponent<hoMove>().enabled == false)
		{
			Constants.NPCFiring = false;
			playerFound = false;
			agent.stoppingDistance = 0;
			agent.SetDestination(GetComponent<hoMove>().path2.transform.position);
			agent.Resume();
			if(!GetComponent<Animation>().IsPlaying("Walk_Rifle"))
			{
				GetComponent<Animation>().Play("Walk_Rifle");
			}
			if(Vector3.Distance(GetComponent<hoMove>().path2.gameObject.transform.GetChild(0).transform.position, this.transform.position)<1)
			{ 
				agent.Stop();
				GetComponent<hoMove>().enabled = true;
				GetComponent<hoMove>().SetPath(GetComponent<hoMove>().path2);
				GetComponent<hoMove>().looptype = hoMove.LoopType.pingPong;
				GetComponent<hoMove>().Resume();
			}

		}
	}
}

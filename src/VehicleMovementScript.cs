/*
 * Drives a NavMeshAgent toward target every frame. It fails the level on reaching the target or on
 * entering a trigger tagged "NPCTarget".
 */
using UnityEngine;

public class VehicleMovementScript : MonoBehaviour 
{
	float distance;
	NavMeshAgent agent;
	public GameObject target;

	void Start () 
	{	
		agent = GetComponent<NavMeshAgent>();
	}


	void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.gameObject.tag);
		if(other.gameObject.tag == "NPCTarget")
		{
			Debug.Log("Trigger Enter for NPC Target");
			Constants.levelFailed = true;
		}
		
	}

	// Update is called once per frame
	void Update () 
	{
		distance = Vector3.Distance(target.transform.position, this.transform.position);
		// Within 0.5 units the script disables itself, so this check raises the failure flag only
		// once.
		if(distance <= 0.5f)
		{
			Constants.levelFailed = true;
			enabled = false;
		}
		agent.stoppingDistance = 0f;
		agent.SetDestination(target.transform.position);
	}
}

/*
 * Sends this NavMeshAgent to target with zero stopping distance once Constants.PathClearToMove is
 * set. It fails the level when it enters a trigger tagged "NPCTarget".
 */
using UnityEngine;

public class MoveToTarget : MonoBehaviour 
{
	public GameObject target;
	NavMeshAgent agent;

	void Start () 
	{	
		agent = GetComponent<NavMeshAgent>();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "NPCTarget")
		{
			Debug.Log("Trigger Enter for NPC Target");
			Constants.levelFailed = true;
		}

	}
	// Update is called once per frame
	void Update () 
	{
		if(Constants.PathClearToMove)
		{
			agent.stoppingDistance = 0f;
			agent.SetDestination(target.transform.position);
		}
	}
}

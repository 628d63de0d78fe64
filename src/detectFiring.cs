/*
 * Turns an NPC toward the player once either side has fired within playerDetectionDistance. On
 * detection it halts and disables the NPC's hoMove path movement. Detection is latched: after
 * playerDetected becomes true, or once the NPC is dead, Update does nothing more.
 */
using UnityEngine;
public class detectFiring : MonoBehaviour
{
    public GameObject player;
    private float distanceToPlayer;
    public float playerDetectionDistance;
    private bool playerDetected;
    void Start()
    {
        playerDetected = false;
    }
    void Update()
    {
        if (!GetComponent<NPCDamage>().isDead && !playerDetected)
        {
            distanceToPlayer =
                Vector3.Distance(transform.position, player.transform.position);
            if (Constants.playerFiring || Constants.NPCFiring)
            {
                if (distanceToPlayer < playerDetectionDistance)
                {
                    transform.LookAt(player.transform.position);
                    // Stop is called before disabling, so movement halts immediately.
                    if (GetComponent<hoMove>().enabled)
                    {
                        GetComponent<hoMove>().Stop();
                        GetComponent<hoMove>().enabled = false;
                    }
                    playerDetected = true;
                }
            }
        }
    }
}

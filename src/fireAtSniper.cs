/*
 * NPC that shoots the sniper while the sniper is within detectionDistance, after the player has
 * fired nearby. Each shot plays an animation, a sound and a muzzle flash, and deals 10 damage
 * through FPSPlayer.ApplyDamage.
 */
using UnityEngine;
using System.Collections;

public class fireAtSniper : MonoBehaviour
{

    public AudioClip fireSound;
    public GameObject muzzleFlash;
    public Transform MuzzleFlashSpawn;
    /// <summary>
    /// Threshold on accumulated in-range time for the next shot; each shot raises it by
    /// NPCFireRate.
    /// </summary>
    float fireRate = 1.0f;
    bool playerDetected;
    float startTime;
    public float NPCFireRate;
    public GameObject sniper;
    public float detectionDistance;
    float distance;
    void Start()
    {
        Constants.playerFiring = false;
    }

    IEnumerator fire()
    {
        GetComponent<Animation>().CrossFade("Shot_Rifle0", 0.2f);

        if (fireSound)
        {
            PlayAudioAtPos.instance.PlayClipAt
				(fireSound, transform.position, 1.0f, 1.0f,1.0f);
        }

        // The flash is destroyed 0.3 s later.
        GameObject mf = Instantiate(muzzleFlash,
                                    MuzzleFlashSpawn.position,
                                    MuzzleFlashSpawn.rotation) as GameObject;
        yield return new WaitForSeconds(0.3f);
        Destroy(mf);
    }

    void Update()
    {
        //=========detect player's fire and make this npc aggressive============
        distance = Vector3.Distance(sniper.transform.position, transform.position);
        if (distance < detectionDistance && Constants.playerFiring)
        {
            playerDetected = true;
        }
        if (distance < detectionDistance && playerDetected)
        {
            transform.LookAt(sniper.transform.position);

            // With NPCFireRate 2, shots fire when accumulated time passes 1 s, 3 s, 5 s and so on;
            // time outside range is not counted.
            startTime += Time.deltaTime;
            if (startTime > fireRate)
            {
                StartCoroutine(fire());
                Constants.NPCFiring = true;
                //Do some damage to the target
                sniper.GetComponent<FPSPlayer>().ApplyDamage(10.0f);
                fireRate += NPCFireRate;
            }
        }
        // Leaving range clears the alert, so the player must fire again nearby to re-trigger it.
        if (distance > detectionDistance)
        {
            playerDetected = false;
        }
    }
}

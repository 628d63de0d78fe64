/*
 * Spins the object 5 degrees about its local x-axis every frame.
 */
using UnityEngine;

public class rotateVehicleTire : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
		transform.Rotate(new Vector3(5.0f, 0.0f, 0.0f));
    }
}

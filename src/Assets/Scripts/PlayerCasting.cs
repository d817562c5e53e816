/*
 * Each frame casts a forward ray and shares the hit distance through the static
 * distanceFromTarget.
 */
using UnityEngine;

public class PlayerCasting : MonoBehaviour
{
    public static float distanceFromTarget;
    public float toTarget;
    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            // On a miss, both values keep the last distance.
            toTarget = hit.distance;
            distanceFromTarget = toTarget;
        }
    }
}

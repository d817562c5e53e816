/*
 * Entering the trigger plays opening animations on the three door objects, then disables this
 * BoxCollider so no further trigger entries reach this script.
 */
using UnityEngine;

public class SarahOpenDoor : MonoBehaviour
{
    public GameObject SarahDoor;
    public GameObject AlyssaDoor;
    public GameObject RachelDoor;

    private void OnTriggerEnter(Collider other)
    {
        SarahDoor.GetComponent<Animator>().Play("SarahDoorOpenAnim");
        AlyssaDoor.GetComponent<Animator>().Play("AlyssaDoor");
        RachelDoor.GetComponent<Animator>().Play("RachelDoor");
        GetComponent<BoxCollider>().enabled = false;
    }
}

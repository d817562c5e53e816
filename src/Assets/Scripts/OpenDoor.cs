/*
 * Entering the trigger plays the door's opening animation and disables this BoxCollider. Four
 * seconds later the closing animation plays and the collider is enabled again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpenDoor : MonoBehaviour
{
    public GameObject theDoor;

    private void OnTriggerEnter(Collider other)
    {
        theDoor.GetComponent<Animator>().Play("DoorOpenAnim");
        GetComponent<BoxCollider>().enabled = false;

        StartCoroutine(CloseDoor());
    }

    IEnumerator CloseDoor()
    {
        yield return new WaitForSeconds(4);
        theDoor.GetComponent<Animator>().Play("DoorCloseAnim");
        GetComponent<BoxCollider>().enabled = true;
    }
}

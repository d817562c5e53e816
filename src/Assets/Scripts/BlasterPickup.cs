/*
 * Any collider entering this trigger activates realBlaster and hides fakeBlaster.
 */
using UnityEngine;

public class BlasterPickup : MonoBehaviour
{
    public GameObject realBlaster;
    public GameObject fakeBlaster;

    private void OnTriggerEnter(Collider other)
    {
        realBlaster.SetActive(true);
        fakeBlaster.SetActive(false);
    }
}

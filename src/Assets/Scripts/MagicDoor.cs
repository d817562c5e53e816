/*
 * Any collider entering this trigger hides TheMagic, TheMagicB and Hint.
 */
using UnityEngine;

public class MagicDoor : MonoBehaviour
{
    public GameObject TheMagic;
    public GameObject TheMagicB;
    public GameObject Hint;

    private void OnTriggerEnter(Collider other)
    {
        TheMagic.SetActive(false);
        TheMagicB.SetActive(false);
        Hint.SetActive(false);
    }
}

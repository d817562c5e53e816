/*
 * Pressing Fire1 fires one shot: a ray from fpsCam along its forward direction sends "Damage" to
 * the hit object, then the "PaintBallBlastingJulia" animation, the effect object and the sound
 * play. isBlasting blocks new shots for about 0.47 seconds (0.02 + 0.45), after which the animator
 * goes back to "New State".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlasterBlastJulia : MonoBehaviour
{
    public GameObject theBlaster;
    public GameObject theBlasterFX;
    public AudioSource theBlasterSFX;
    public bool isBlasting;
    public float targetDistance;
    public int damageAmount = 20;
    public GameObject Chicken;
    public Camera fpsCam;



    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1") && isBlasting == false)
        {
            StartCoroutine(BlastingBlaster());
        }
    }

    IEnumerator BlastingBlaster()
    {
        isBlasting = true;
        RaycastHit hit;

        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit))
        {
            Debug.Log(hit.transform.name);

            // Because of DontRequireReceiver, targets without a Damage method are passed over
            // without an error.
            hit.transform.SendMessage("Damage", SendMessageOptions.DontRequireReceiver);
        }


        theBlaster.GetComponent<Animator>().Play("PaintBallBlastingJulia");
        theBlasterFX.SetActive(true);
        theBlasterSFX.Play();
        yield return new WaitForSeconds(.02f);
        theBlasterFX.SetActive(false);

        yield return new WaitForSeconds(.45f);
        theBlaster.GetComponent<Animator>().Play("New State");
        isBlasting = false;
    }
}

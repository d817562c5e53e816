/*
 * Each frame casts a ray forward from this object and records the tag it hits. Facing "Player"
 * starts Attack, which plays the attack animation, shows ChickenHurt for half a second, plays a
 * sound and subtracts 5 from GlobalHealth.healthValue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI : MonoBehaviour
{
    public string hitTag;
    public bool lookingAtPlayer;

    public GameObject Chicken;
    public float growlRate = 2.5f;
    public AudioSource ChickenSound;
    public bool isGrowling;
    public GameObject ChickenHurt;

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            // When the ray misses, hitTag keeps its previous value.
            hitTag = hit.transform.tag;
        }

        if (hitTag == "Player" && !isGrowling)
        {
            StartCoroutine(Attack());
        }

        if (hitTag != "Player")
        {
            Chicken.GetComponent<Animator>().Play("Idle");
            lookingAtPlayer = false;
        }
    }

    IEnumerator Attack()
    {
        isGrowling = true;
        Chicken.GetComponent<Animator>().Play("AttackB", -1, 0f);
        Chicken.GetComponent<Animator>().Play("AttackB");
        ChickenHurt.SetActive(true);



        yield return new WaitForSeconds(.5f);
        ChickenHurt.SetActive(false);



        ChickenSound.Play();
        lookingAtPlayer = true;

        GlobalHealth.healthValue -= 5;

        // With growlRate 2.5, isGrowling stays true about 3 seconds per attack (0.5 + 2.5), which
        // limits how often attacks happen.
        yield return new WaitForSeconds(growlRate);
        isGrowling = false;
    }
}

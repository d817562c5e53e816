/*
 * Each Damage call removes 5 health, so the default 20 falls after four hits. Update then plays
 * "Fall" once, disables enemyAI and the LookAt on theChickenMain, and loads scene 1 after 2.5
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyFall : MonoBehaviour
{
    public int enemyHealth = 20;
    public bool ChickenFall;
    public GameObject enemyAI;
    public GameObject theChicken;
    public GameObject theChickenMain;
    public void Damage()
    {
        enemyHealth -= 5;
    }



    // Update is called once per frame
    void Update()
    {
        if (enemyHealth <= 0 && ChickenFall == false)
        {
            // Setting ChickenFall first keeps later frames from repeating the fall and the scene
            // load.
            ChickenFall = true;
            theChicken.GetComponent<Animator>().Play("Fall");
            enemyAI.SetActive(false);
            theChickenMain.GetComponent<LookAt>().enabled = false;

            StartCoroutine(WaitToFinish());
        }
    }

    IEnumerator WaitToFinish()
    {
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene(1);
    }
}

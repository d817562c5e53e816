/*
 * Each Damage call removes 5 health, so the default 20 takes four hits. Once health reaches zero
 * or below, Update plays "Fall" a single time, guarded by ChickenFall, and loads scene 2 after 2.5
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyFallBrian : MonoBehaviour
{
    public int enemyHealth = 20;
    public bool ChickenFall;
    public GameObject theChicken;
    public void Damage()
    {
        enemyHealth -= 5;
    }
    void Update()
    {
        if (enemyHealth <= 0 && ChickenFall == false)
        {
            ChickenFall = true;
            theChicken.GetComponent<Animator>().Play("Fall");


            StartCoroutine(WaitToFinish());
        }
    }

    IEnumerator WaitToFinish()
    {
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene(2);
    }
}

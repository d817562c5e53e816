/*
 * Damage removes 5 health per call, so the default 20 takes four hits. At zero or below, Update
 * plays "Fall" once, disables enemyAI and stops theChickenMain's LookAt, without loading another
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyFallSmall : MonoBehaviour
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
            ChickenFall = true;
            theChicken.GetComponent<Animator>().Play("Fall");
            enemyAI.SetActive(false);
            theChickenMain.GetComponent<LookAt>().enabled = false;

        }
    }
}

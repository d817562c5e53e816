using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WinnerRestart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(WaitToRestart());
    }

    IEnumerator WaitToRestart()
    {
        // Waits 18.5 scaled seconds, then loads build index 0.
        yield return new WaitForSeconds(18.5f);
        SceneManager.LoadScene(0);
    }
}

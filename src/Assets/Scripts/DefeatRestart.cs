using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DefeatRestart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(WaitToRestart());
    }

    IEnumerator WaitToRestart()
    {
        // Shows this scene for 2.5 scaled seconds, then loads build index 0.
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene(0);
    }
}

/*
 * Every frame, holding Escape calls Application.Quit.
 */
using UnityEngine;

public class EscapeQuit : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKey("escape"))
        {
            Application.Quit();
        }
    }
}

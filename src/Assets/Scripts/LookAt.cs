using UnityEngine;

public class LookAt : MonoBehaviour
{
    public Transform thePlayer;

    // Update is called once per frame
    void Update()
    {
        // Turns to face the player on every frame.
        transform.LookAt(thePlayer);
    }
}

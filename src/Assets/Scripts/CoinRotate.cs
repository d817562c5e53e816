/*
 * Turns the object rotateSpeed degrees about Y per frame, times timeScale.
 */
using UnityEngine;

public class CoinRotate : MonoBehaviour
{
    public int rotateSpeed = 2;
    void Update()
    {
        transform.Rotate(0, rotateSpeed * Time.timeScale, 0);
    }
}

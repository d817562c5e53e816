/*
 * On trigger entry, adds 5 to GlobalHealth.healthValue, plays CoinSound and hides Coin.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    public GameObject Coin;
    public AudioSource CoinSound;

    private void OnTriggerEnter(Collider other)
    {
        GlobalHealth.healthValue += 5;
        CoinSound.Play();
        Coin.SetActive(false);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GlobalHealth : MonoBehaviour
{
    public GameObject healthDisplay;

    /// <summary>
    /// Static so other scripts change it directly; Start resets it to 20 when the scene loads.
    /// </summary>
    public static int healthValue;
    public int internalHealth;
    // Start is called before the first frame update
    void Start()
    {
        healthValue = 20;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so any value of zero or less loads build index 2.
        if (healthValue <= 0)
        {
            SceneManager.LoadScene(2);
        }
        internalHealth = healthValue;
        healthDisplay.GetComponent<Text>().text = "" + healthValue;
    }
}

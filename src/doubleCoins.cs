/*
 * Spends 50 saved coins to set a multiplier of 2, then loads the game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class doubleCoins : MonoBehaviour
{
    public void doubleCoinsFunc()
    {
        int moedas = PlayerPrefs.GetInt("totalMoedas", 0);

        // With fewer than 50 coins, nothing changes.
        if (moedas >= 50)
        {
            PlayerPrefs.SetInt("totalMoedas", moedas - 50);
            PlayerPrefs.SetInt("multipl", 2);
            SceneManager.LoadScene("SampleScene");
        }
    }
}

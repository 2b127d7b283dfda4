/*
 * Reads the saved coin total, 0 when absent, and shows it once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoedasImprime : MonoBehaviour
{
    public Text totalMoedasText;
    int totalMoedas;

    GameController gameController;
    void Start()
    {

        totalMoedas = PlayerPrefs.GetInt("totalMoedas", totalMoedas);
        totalMoedasText.text = totalMoedas.ToString();


    }
}

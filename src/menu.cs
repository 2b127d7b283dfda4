/*
 * Loads a scene or quits when the player releases a click on this object; flags set in the
 * Inspector choose the action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public GameObject loadingCir;
    public bool isStart;
    public bool isQuit;
    public bool isStore;
    public bool isConfig;
    public bool isVoltar;
    public bool isHighScore;

    void Start()
    {

        loadingCir.SetActive(false);
    }

    /// <summary>
    /// Each flag is checked on its own, so with several set each action runs in this order.
    /// </summary>
    void OnMouseUp()
    {
        if (isStart)
        {

            loadingCir.SetActive(true);
            SceneManager.LoadScene("SampleScene");

        }
        if (isQuit)
        {
            Application.Quit();
        }
        if (isStore)
        {
            SceneManager.LoadScene("Store");
        }
        if (isVoltar)
        {
            // Time.timeScale carries across scene loads, so the value left by a paused game is
            // reset here.
            Time.timeScale = 1;
            SceneManager.LoadScene("menuScene");
        }
        if (isConfig)
        {
            SceneManager.LoadScene("Config");
        }
        if (isHighScore)
        {
            SceneManager.LoadScene("Highscores");
        }
        
    }

   


}

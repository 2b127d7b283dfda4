/*
 * Menu button handlers that switch scenes or quit; Start hides the loading indicator and makes
 * sure a Volume preference exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllUiMenu : MonoBehaviour
{
    public GameObject loadingCir;

    void Start()
    {
        loadingCir.SetActive(false);
        // Writing the read value back stores the default 1 on first run and leaves an existing
        // setting unchanged.
        PlayerPrefs.SetInt("Volume", PlayerPrefs.GetInt("Volume", 1));
    }
    public void start()
    {
        loadingCir.SetActive(true);
        SceneManager.LoadScene("SampleScene");
    }
    public void Store()
    {
        SceneManager.LoadScene("Store");
    }
    public void Config()
    {
        SceneManager.LoadScene("Config");
    }
    public void HighScore()
    {
        SceneManager.LoadScene("Highscores");
    }
    public void Quit()
    {
        Application.Quit();
    }
}

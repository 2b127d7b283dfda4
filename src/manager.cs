using UnityEngine;
using UnityEngine.SceneManagement;

public class manager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Normal time is restored, since the game scene can be left with timeScale at 0.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        

    }
    public void Reload()
    {
        SceneManager.LoadScene("SampleScene");
    }
}

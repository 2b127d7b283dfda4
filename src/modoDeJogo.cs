using UnityEngine;
using UnityEngine.UI;

public class modoDeJogo : MonoBehaviour
{
    public Dropdown dropdown;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        // With nothing saved this reads 0, which selects the first option.
        dropdown.value = PlayerPrefs.GetInt("modo");
    }

    // Update is called once per frame
    void Update()
    {
        // The choice is saved every frame, so it is kept without a change callback.
        PlayerPrefs.SetInt("modo", dropdown.value);
    }
}

using UnityEngine;
using UnityEngine.UI;

public class Personagem : MonoBehaviour
{
    public Dropdown dropdown;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        // With nothing saved this reads 0, which selects the first character.
        dropdown.value = PlayerPrefs.GetInt("personagem");
    }

    // Update is called once per frame
    void Update()
    {
        // The choice is saved every frame, so it is kept without a change callback.
        PlayerPrefs.SetInt("personagem", dropdown.value);
    }
}

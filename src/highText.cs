/*
 * Reads the three saved highscores when the scene starts and shows each in its text field. A
 * missing key falls back to the field's own value, which is 0, so a fresh install shows 0 for each
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class highText : MonoBehaviour
{
    public Text highscoreEtext;
    public Text highscoreMtext;
    public Text highscoreHtext;

    int highscoreE;
    int highscoreM;
    int highscoreH;

    public Text totalMoedasText;
    int totalMoedas;

    GameController gameController;
    // Start is called before the first frame update
    void Start()
    {

        highscoreE = PlayerPrefs.GetInt("highscoreE", highscoreE);
        highscoreEtext.text = highscoreE.ToString();
        highscoreM = PlayerPrefs.GetInt("highscoreM", highscoreM);
        highscoreMtext.text = highscoreM.ToString();
        highscoreH = PlayerPrefs.GetInt("highscoreH", highscoreH);
        highscoreHtext.text = highscoreH.ToString();





        
    }

    // Update is called once per frame
    void Update()
    {
       

      
    }
}

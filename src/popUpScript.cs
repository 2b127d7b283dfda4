/*
 * Hides this object when the first touch lands in a small band at the right edge, about two thirds
 * up the screen.
 */
using UnityEngine;

public class popUpScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 0)
        {
            return;
        }

        Touch touch = Input.GetTouch(0);

        if (touch.position.x < Screen.width)
        {
            if (touch.position.x > Screen.width * 0.9)
            {
                // Screen.height * 2 / 3 is integer division: height 1920 gives 1280, so y must lie
                // between 1216 and 1344.
                if (touch.position.y < (Screen.height * 2 / 3) * 1.05)
                {
                    if (touch.position.y > (Screen.height * 2 / 3) * 0.95)
                    {
                        gameObject.SetActive(false);
                    }
                    
                }
            }
        }
    }
}

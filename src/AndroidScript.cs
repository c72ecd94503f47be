using UnityEngine;

public class AndroidScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         // On Android the back button reports as Escape, so pressing back quits the app.
         if (Input.GetKeyDown(KeyCode.Escape))
         {
             Application.Quit();
         }
    }
}

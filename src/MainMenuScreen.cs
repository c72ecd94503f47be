using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
public class MainMenuScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

   /// <summary>
   /// Reached by name through MyButtonScript's Invoke, so it needs no public access.
   /// </summary>
   void PlayButtonClicked()
    {
       
        SceneManager.LoadScene("Game Play");
        
    }
}

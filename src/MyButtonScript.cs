using UnityEngine;

public class MyButtonScript : MonoBehaviour
{
  
    public MonoBehaviour scriptToCall;
    public string methodToInvoke;
    public AudioSource soundOnClick;

    // Start is called before the first frame update
    void Start()
    {
        
    }
   

    /// <summary>
    /// Needs a collider on this object for OnMouseDown to fire.
    /// </summary>
    void OnMouseDown()              //Called when touch or Left click down
    {
        if (scriptToCall == null)
            return;

        if (soundOnClick != null)
            soundOnClick.Play();

           // Calls the method by name after 0.2 s so the click sound can start; a misspelled name
           // fails silently at runtime.
           scriptToCall.Invoke(methodToInvoke, 0.2f);
    }

}

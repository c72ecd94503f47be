using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Runs in Start, not Awake, so the object survives later scene loads only after its first
        // frame.
        DontDestroyOnLoad(this.gameObject);
    }
   
}

using UnityEngine;

public class DoNotDistroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Unity applies this only to root objects; the object then survives later scene loads.
        DontDestroyOnLoad (this.gameObject);        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

public class DestroyPointOnPlatform : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        InvokeRepeating("CheckForCameraPosition", 1, 1);
    }
    void CheckForCameraPosition()
    {
        if (transform.position.z < Camera.main.transform.position.z)
        {
            // When this marker passes behind the camera, its parent platform is handed back for
            // repositioning; the check runs once a second.
            PlatformManager.instance.RePosition(transform.parent);
        }
    }
}

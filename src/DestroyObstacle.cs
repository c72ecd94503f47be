using UnityEngine;

public class DestroyObstacle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Checks once per second rather than every frame, starting after one second.
        InvokeRepeating("CheckForCameraPosition", 1, 1);
    }

    void CheckForCameraPosition()
    {
        // Once behind the camera, the whole parent obstacle is deactivated for reuse.
        if (transform.position.z < Camera.main.transform.position.z)
        {
            transform.parent.gameObject.SetActive(false);
        }
    }

   
}

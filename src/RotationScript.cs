/*
 * Spins the object about its local Z axis by speed degrees each physics step, only while rotate is
 * true.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour
{

    public float speed = 1;
    Transform myTransform;
    public bool rotate = false;
    // Use this for initialization
    void Start()
    {
        myTransform = transform;
    }

    void FixedUpdate()
    {
        if (!rotate)
            return;

        myTransform.Rotate(new Vector3(0, 0, speed));
    }
}

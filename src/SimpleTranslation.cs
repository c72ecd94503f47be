using UnityEngine;

public class SimpleTranslation : MonoBehaviour
{
    public Vector3 direction;
    public float speed = 1;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Movement is in world space and independent of frame rate. Direction is not normalized:
        // (0, 0, 2) at speed 3 moves 6 units per second.
        transform.position += direction * speed * Time.deltaTime;
    }
}

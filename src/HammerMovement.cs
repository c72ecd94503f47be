/*
 * Swings the object on its local Y axis to the angle in direction and back, switching every second
 * through Invoke, and deactivates the parent of any collider entering its trigger unless that
 * collider is on layer 10, 11 or 12.
 */
using UnityEngine;
using DG.Tweening;

public class HammerMovement : MonoBehaviour
{
    public float direction = 0f;
    void Start()
    {
        Down();
    }

    void Down()
    {
        gameObject.transform.DOLocalRotate(new Vector3(0, direction, 0), 0.3f);
        Invoke("Up",1f);
    }

    void Up()
    {
        gameObject.transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f);
        Invoke("Down", 1f);
    }

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.layer != 10 && coll.gameObject.layer != 12 && coll.gameObject.layer != 11)
        {
            coll.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }
}

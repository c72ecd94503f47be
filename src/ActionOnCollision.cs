/*
 * Keeps the object small and reacts to trigger contacts: a CoinCollector tweens it up to scale 5,
 * other colliders may hide it, and OrignalPos, scheduled five seconds after every contact,
 * reactivates it and shrinks it back.
 */
using UnityEngine;
using DG.Tweening;


public class ActionOnCollision : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
    }
    private void OnTriggerEnter(Collider coll)
    {
       // Objects under a parent named "Parent" are never hidden here.
       if( transform.parent.name == "Parent")
        {


        }
        else
        if (!coll.gameObject.CompareTag("CoinCollector"))
        {
            if ((coll.gameObject.layer == 10)  || (coll.gameObject.layer == 11))
            {

            }
            else
            transform.gameObject.SetActive(false);
        }
            

        if (coll.gameObject.CompareTag("CoinCollector"))
        {
           
            transform.DOScale(new Vector3(5, 5, 5), 0.5f);
        }

        Invoke("OrignalPos", 5);

    }
    void OrignalPos()
    {
        transform.gameObject.SetActive(true);
        transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
    }
    

}

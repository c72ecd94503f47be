/*
 * Pulses the object between scale 0.2 and 1 forever, starting after one second; each half-second
 * tween schedules the next.
 */
using UnityEngine;
using DG.Tweening;


public class ScaleUpDown : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("ScaleUp", 1);
    }
    void ScaleUp()
    {
        transform.DOScale(new Vector3(1, 1, 1), 0.5f);

        Invoke("ScaleDown", 0.5f);
    }
    void ScaleDown()
    {
        transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f);

        Invoke("ScaleUp", 0.5f);
    }

}

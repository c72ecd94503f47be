/*
 * Refills this object's Image to full one second after the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnDisableComponents : MonoBehaviour
{
    void OnDisable()
    {
        Invoke("SetValue", 1f);
    }
    void SetValue()
    {
        GetComponent<Image>().fillAmount = 1;
    }
}

/*
 * Each frame, switches the BoomStick object back on whenever it is inactive.
 */
using UnityEngine;

public class SetActiveOnDisable : MonoBehaviour {

    public GameObject BoomStick;
	
	
	void Update ()
    {
        if (BoomStick.activeSelf)
        {
            return;
        }
        BoomStick.SetActive(true);
	}
}

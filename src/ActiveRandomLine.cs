/*
 * Keeps all but one randomly chosen path object active, and is reached through the static Instance
 * set in Awake.
 */
using UnityEngine;

public class ActiveRandomLine : MonoBehaviour
{
    public static ActiveRandomLine Instance;
    public GameObject[] trainsPath;
	private int currentDeactive;

    // Use this for initialization
    void Awake ()
    {
        Instance = this;
	}

    public void ActiveRandom()
    {
        // Integer Random.Range excludes the maximum, so with 3 paths this index is 0, 1 or 2 and
        // exactly one path ends up inactive.
        currentDeactive = Random.Range(0, trainsPath.Length);
       
        for (int i=0;i< trainsPath.Length; i++)
        {
          

            if (i != currentDeactive)
                trainsPath[i].SetActive(true);
            else
                trainsPath[i].SetActive(false);
        }
    }
}

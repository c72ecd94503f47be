using UnityEngine;

public class TakingScreenShots : MonoBehaviour {

    private int current;
	// Use this for initialization
	void Start () {
        current = PlayerPrefs.GetInt("ScreenShot", 0);
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(1))
        {

            // The counter is saved after each capture, so file names keep increasing across
            // sessions.
            Application.CaptureScreenshot(@"C:\Users\player\Desktop\New folder\level ScreenShot" + current++ + ".png", 20);
            PlayerPrefs.SetInt("ScreenShot", current);
        }
	}
}

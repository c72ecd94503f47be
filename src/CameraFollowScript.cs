/*
 * Follows the tagged Player in LateUpdate, keeping the z offset and height captured in Start. The
 * x position is smoothed by Lerp, while the vertical base tracks the player's y only when
 * grounded, jetpacking or just off the jetpack, and otherwise uses PlayerScript.baseHeight, moving
 * toward it at up to 50 units per second.
 */
using UnityEngine;

public class CameraFollowScript : MonoBehaviour
{
    public Transform target;
    private float distance;
    private float height;
    private float currentHeight;
    [AddComponentMenu("Camera-Control/Smooth Follow")]
    public float horizontalSpeed = 2.0f;
    private float currentXPos;
    private float currentBaseHeight;
    public float baseHeight;

    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        height = transform.position.y;
        distance = transform.position.z - target.position.z;
        currentHeight = height;
    }

    void LateUpdate()
    {
        if (!target)
            return;
        currentXPos = Mathf.Lerp(currentXPos, target.position.x, horizontalSpeed * Time.deltaTime);
        baseHeight = PlayerScript.instance.baseHeight;

        if (PlayerScript.instance.controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled)
            baseHeight = target.transform.position.y;

        if (PlayerPowerManager.instance.isJetPackJustTurnedOff)
            baseHeight = target.transform.position.y;

        // MoveTowards caps the step, e.g. at 60 fps about 0.83 units per frame, so a change in
        // base height is spread over several frames.
        currentBaseHeight = Mathf.MoveTowards(currentBaseHeight, baseHeight, 50 * Time.deltaTime);
        transform.position = new Vector3(currentXPos, currentHeight + currentBaseHeight, target.position.z + distance);
    }

        
}

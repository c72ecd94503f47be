/*
 * Spins the coin each frame and, once a CoinCollector trigger touches it while the magnet power is
 * on, moves it toward the player at speed units per second as long as its renderer is visible.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
    public GameObject coinRenderer;
    bool moveCoinTowardsPlayer;
    public float speed = 75;
    // Start is called before the first frame update
    void Start()
    { 
        moveCoinTowardsPlayer = false;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * Random.Range(120, 180));
        if (moveCoinTowardsPlayer && coinRenderer.GetComponent<Renderer>().isVisible)
        {
            transform.position = Vector3.MoveTowards(transform.position, PlayerScript.instance.transform.position, speed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("CoinCollector"))
        {
            if (PlayerPowerManager.instance.isMagnetEnabled)
                moveCoinTowardsPlayer = true;
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// Clears the pull so a re-enabled coin starts without moving toward the player.
    /// </summary>
    void OnDisable()
    {
        moveCoinTowardsPlayer = false;
    }
}

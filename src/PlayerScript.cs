using UnityEngine;

/// <summary>
/// Runs forward while Playing and slides toward its lane; jumps, rolls, and flies while the jetpack
/// is on. Its triggers end the run or pick up coins, gems, powers and the daily challenge's letters.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public static PlayerScript instance;
    public CharacterController controller;
    /// <summary>
    /// The ground height, which the camera holds through a jump.
    /// </summary>
    public float baseHeight;
    public int currentLane = 1;
    public float speed = 20;
    public float laneChangeSpeed = 20;
    public float jumpSpeed = 12;
    public float gravity = 30;
    float verticalSpeed;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (MyGame.gameState != MyGame.GameState.Playing)
            return;

        Vector3 position = transform.position;
        float x = Mathf.MoveTowards(position.x, GameManager.instance.lanePositions[currentLane], laneChangeSpeed * Time.deltaTime);
        float y;
        if (PlayerPowerManager.instance.isJetpackEnabled)
        {
            verticalSpeed = 0;
            y = Mathf.MoveTowards(position.y, GameManager.instance.jetPackHeight, jumpSpeed * Time.deltaTime);
        }
        else
        {
            verticalSpeed -= gravity * Time.deltaTime;
            y = position.y + verticalSpeed * Time.deltaTime;
        }
        controller.Move(new Vector3(x - position.x, y - position.y, speed * Time.deltaTime));
        if (controller.isGrounded)
            verticalSpeed = 0;
    }

    internal void LeftSwiped()
    {
        if (currentLane > 0)
            currentLane--;
    }

    internal void RightSwiped()
    {
        if (currentLane < GameManager.instance.lanePositions.Length - 1)
            currentLane++;
    }

    internal void UpSwiped()
    {
        if (!controller.isGrounded)
            return;
        verticalSpeed = jumpSpeed;
        PlayerAnimationController.instance._animation.Play("Jump");
        SoundFxManager.instance.jumpSound.Play();
    }

    internal void DownSwiped()
    {
        PlayerAnimationController.instance._animation.Play("Roll");
    }

    void OnTriggerEnter(Collider other)
    {
        if (MyGame.gameState != MyGame.GameState.Playing)
            return;

        switch (other.tag)
        {
            case "Obstacle":
                GameManager.instance.GameOver();
                break;
            case "Coin":
            case "Gem":
                other.gameObject.SetActive(false);
                if (other.CompareTag("Coin"))
                    GamePlayGUI.instance.coins++;
                else
                    GamePlayGUI.instance.gems++;
                SoundFxManager.instance.coinCollectSound.Play();
                break;
            case "Magnet":
            case "JetPack":
            case "ScoreBooster":
                other.gameObject.SetActive(false);
                PlayerPowerManager.instance.TurnOn(other.tag);
                break;
            case "Alphabet":
                // A letter is named with its index in the word.
                _DailyChallengeManager.Instance.UpdateIndexValue(int.Parse(other.name));
                Destroy(other.gameObject);
                break;
        }
    }
}

/*
 * Places the game-over popup at a fixed position and shows the final score from GamePlayGUI; the
 * button handlers, invoked by name, reload the current scene or load the "Main Menu" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverPopupScript : MonoBehaviour
{
    public static GameOverPopupScript instance;
    Vector3 displayPosition;
    public TextMesh scoreText;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        displayPosition = new Vector3(-50, 0, 0);
        transform.position = displayPosition;

        scoreText.text = "Score\n" + GamePlayGUI.instance.score.ToString();
    }

    void RestartButtonClicked()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    void MainMenuButtonClicked()
    {
        SceneManager.LoadScene("Main Menu");
    }
}

/*
 * Controls main-menu music muting and button click sounds. The mute state is kept under the
 * "Music" key through PlayerPrefsPlus and mirrored on a sprite and a label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class _SoundManager : MonoBehaviour
{
    public static _SoundManager Instance;
    public AudioSource MainMenuAudioSource;
    public AudioClip ButtonClickClip, MainMenuClip;
    public Image MusicOnImage;
    public Text MusicOnText;
    public Sprite MusicOnSprite, MusicOffSprite;

    void Start()
    {
      
        // The stored flag is the mute state itself, so its default of false means music plays on
        // first launch.
        MainMenuAudioSource.mute = PlayerPrefsPlus.GetBool("Music", false);
        if (!MainMenuAudioSource.mute)
        {
            MusicOnImage.sprite = MusicOnSprite;
            MusicOnText.text = "MUSIC ON";
        }
        else if (MainMenuAudioSource.mute)
        {
            MusicOnImage.sprite = MusicOffSprite;
            MusicOnText.text = "MUSIC OFF";
        }
    }
    public void MainMenuMusic()
    {

    }
    public void Mute_Resume_Music()
    {
        {
            // Toggles first, then saves and updates the UI from the new value, so the saved state
            // and the display match the AudioSource.
            MainMenuAudioSource.mute = !MainMenuAudioSource.mute;

            PlayerPrefsPlus.SetBool("Music", MainMenuAudioSource.mute);

            if (!MainMenuAudioSource.mute)
            {
                MusicOnImage.sprite = MusicOnSprite;
                MusicOnText.text = "MUSIC ON";
            }
            else if (MainMenuAudioSource.mute)
            {
                MusicOnImage.sprite = MusicOffSprite;
                MusicOnText.text = "MUSIC OFF";
            }
        }
    }
    public void Play_One_Shot_Clip()
    {
        // PlayOneShot layers the click over the music on this source without interrupting it, and
        // it follows the same mute flag.
        MainMenuAudioSource.PlayOneShot(ButtonClickClip);
    }
}

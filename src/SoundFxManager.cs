/*
 * Keeps the game's audio sources behind a static instance set in Awake, applies one stored mute
 * flag to all seven sources at Start, and plays the button click clip on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundFxManager : MonoBehaviour
{
    public static SoundFxManager instance;

    public AudioSource gameMusic;
    public AudioSource buttonTapSound;
    public AudioSource jumpSound;
    public AudioSource coinCollectSound;
    public AudioSource gameOverSound;
    public AudioSource whopSound;
    public AudioSource gameOverMenuSound;

    public AudioClip _ButtonClickSound;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // A stored true mutes every source; with no stored value, the default false leaves them
        // all audible.
        CheckSoundIsOn(PlayerPrefsPlus.GetBool("Music", false));
    }

     void CheckSoundIsOn(bool value)
    {
        gameMusic.mute = value;
        buttonTapSound.mute = value;
        jumpSound.mute = value;
        coinCollectSound.mute = value;
        gameOverSound.mute = value;
        whopSound.mute = value;
        gameOverMenuSound.mute = value;
    }

    public void ButtonClickSound()
    {
        buttonTapSound.PlayOneShot(_ButtonClickSound);
    }
}

using UnityEngine;

/// <summary>
/// Turns a picked-up power on for the seconds that the upgrade store saved, then off, and counts each
/// power's pickups in the run for the objectives.
/// </summary>
public class PlayerPowerManager : MonoBehaviour
{
    public static PlayerPowerManager instance;
    public bool isMagnetEnabled;
    public bool isJetpackEnabled;
    public bool isJetPackJustTurnedOff;
    public bool isScoreBoosterEnabled;
    internal int magnetPicks, jetPackPicks, scoreBoosterPicks;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        // After the jetpack the camera follows the fall until the player lands.
        if (isJetPackJustTurnedOff && PlayerScript.instance.controller.isGrounded)
            isJetPackJustTurnedOff = false;
    }

    internal void TurnOn(string power)
    {
        if (power == "Magnet")
        {
            isMagnetEnabled = true;
            magnetPicks++;
            TurnOffLater("MagnetOff", "MagnetTime");
        }
        else if (power == "JetPack")
        {
            isJetpackEnabled = true;
            jetPackPicks++;
            StartCoroutine(UpperCoinsScript.instance.CreateJetpackCoins());
            TurnOffLater("JetPackOff", "Booster");
        }
        else
        {
            isScoreBoosterEnabled = true;
            scoreBoosterPicks++;
            TurnOffLater("ScoreBoosterOff", "DoubleCoins");
        }
    }

    void TurnOffLater(string methodName, string timeKey)
    {
        CancelInvoke(methodName);
        // The upgrade store saves each power's seconds under these keys; 7 until it has.
        Invoke(methodName, PlayerPrefs.GetFloat(timeKey, 7));
    }

    void MagnetOff()
    {
        isMagnetEnabled = false;
    }

    void JetPackOff()
    {
        isJetpackEnabled = false;
        isJetPackJustTurnedOff = true;
    }

    void ScoreBoosterOff()
    {
        isScoreBoosterEnabled = false;
    }
}

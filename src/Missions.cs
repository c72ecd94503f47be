/*
 * Holds a fixed list of mission descriptions and shows two consecutive ones, at
 * currentMissionActive and the next index, in two Text labels. Awake fills the list through Init
 * before reading it, so that order matters, and the object survives scene loads. CheckCoins ticks
 * a mission's toggle when that mission's text contains both given substrings. When both shown
 * missions match, the first one takes precedence over the second.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Missions : MonoBehaviour
{

   public static Missions Instance;
    private List<string> _Missions = new List<string>();
    public List<int> _Missions_To_Achieve;

    public Text Mission1Text, Mission2Text;
    public Toggle[] MissionToggle;
    /// <summary>
    /// Private and not assigned anywhere in this class, so it stays 0 and Awake shows the first two
    /// entries.
    /// </summary>
    int currentMissionActive;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        // Must run before the two Text assignments below, which index _Missions; the list is empty
        // until Init adds entries.
        Init();

        Mission1Text.text = _Missions[currentMissionActive];
        Mission2Text.text = _Missions[currentMissionActive + 1];
    }
    void Init()
    {
        // coins Missions
        _Missions.Add("Collect 0200 Coins");
        _Missions.Add("Score 1000 Points");
        _Missions.Add("Jump 10 Times");
        _Missions.Add("Slide 10 Times");
        _Missions.Add("Pick Up 2 Coin Magnets");
        _Missions.Add("Pick Up 2 JetPack Magnets");
        _Missions.Add("Pick Up 2 2x Magnets");





        _Missions.Add("Collect 0500 Coins");
        _Missions.Add("Score 5000 Points");
        _Missions.Add("Jump 15 Times");
        _Missions.Add("Slide 15 Times");
        _Missions.Add("Pick Up 5 Coin Magnets");
        _Missions.Add("Pick Up 5 JetPack Magnets");
        _Missions.Add("Pick Up 5 2x Magnets");

        _Missions.Add("Collect 0750 Coins");
        _Missions.Add("Score 10000 Points");
        _Missions.Add("Jump 20 Times");
        _Missions.Add("Slide 20 Times");
        _Missions.Add("Pick Up 10 Coin Magnets");
        _Missions.Add("Pick Up 10 JetPack Magnets");
        _Missions.Add("Pick Up 10 2x Magnets");

        _Missions.Add("Collect 1000 Coins");
        _Missions.Add("Score 15000 Points");
        _Missions.Add("Jump 25 Times");
        _Missions.Add("Slide 25 Times");
        _Missions.Add("Pick Up 15 Coin Magnets");
        _Missions.Add("Pick Up 15 JetPack Magnets");
        _Missions.Add("Pick Up 15 2x Magnets");


        _Missions.Add("Collect 1500 Coins");
        _Missions.Add("Score 20000 Points");
        _Missions.Add("Jump 30 Times");
        _Missions.Add("Slide 30 Times");

        _Missions.Add("Collect 2000 Coins");
        _Missions.Add("Score 30000 Points");

        _Missions.Add("Collect 2500 Coins");
        _Missions.Add("Score 50000 Points");
    }
    public void CheckCoins(string value, string powerUp)
    {
        // Matching is by substring, and both strings must appear. For example, value "0200" with
        // powerUp "Coins" matches "Collect 0200 Coins" but not "Collect 2000 Coins".
        if (_Missions[currentMissionActive].Contains(value)&&
            _Missions[currentMissionActive].Contains(powerUp))
        {
            // MissionToggle is indexed in step with _Missions, so it needs at least
            // currentMissionActive + 2 elements.
            MissionToggle[currentMissionActive].isOn = true;
        }
        else if(_Missions[currentMissionActive + 1].Contains(value) &&
            _Missions[currentMissionActive + 1].Contains(powerUp))
        {
            MissionToggle[currentMissionActive + 1].isOn = true;
        }
    }
    public void CheckScore()
    {
        
    }
    public void CheckCoinMagnet()
    {
     
    }
    public void CheckJetPack()
    {
        
    }
    public void CheckMultiplier()
    {
        
    }
    public void CheckJumpCount()
    {
       
    }
    public void CheckSlideCount()
    {
        
    }
}

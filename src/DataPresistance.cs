/*
 * Wraps PlayerPrefs so coins, gems, distance, score, power-up pickup counts and a current index
 * persist between sessions under fixed keys. Each getter returns the saved value or a default when
 * the key is absent, e.g. 100 coins or 2 magnet pickups on first run, and each setter writes
 * straight to PlayerPrefs.
 */
using UnityEngine;

public class DataPresistance : MonoBehaviour
{
      public static DataPresistance instance;
    void Awake()
    {
          instance = this;   
    }
    
    
    public int _Coins
    {
        // Reads and writes go through PlayerPrefs every time; nothing is cached in this class.
        get { return PlayerPrefs.GetInt("Obj_Coins" , 100);}
        set { PlayerPrefs.SetInt("Obj_Coins", value);}

    } 
     public int _Gems
     {
        get { return PlayerPrefs.GetInt("Obj_Gems"  , 100); }
        set { PlayerPrefs.SetInt("Obj_Gems" , value) ; }
     }
      public int _Distance
      {
        get {  return PlayerPrefs.GetInt("Obj_Distance"  ,500); }
        set {  PlayerPrefs.SetInt("Obj_Distance" , value); }
      } 
      
      public int _Score
      {
        get {  return PlayerPrefs.GetInt("Obj_Score", 500 ); }
        set {  PlayerPrefs.SetInt("Obj_Score" , value); }
      }
      public int _MagnetsPicks
    {
        get { return PlayerPrefs.GetInt("Obj_MagnetPicks", 2); }
        set { PlayerPrefs.SetInt("Obj_MagnetPicks", value); }
    }
    public int _JetPackPicks
    {
        get { return PlayerPrefs.GetInt("Obj_JetPackPick", 2); }
        set { PlayerPrefs.SetInt("Obj_JetPackPick", value); }
    }
    public int _ScoreBoosterPicks
    {
        get { return PlayerPrefs.GetInt("Obj_Score_Booster", 2); }
        set { PlayerPrefs.SetInt("Obj_Score_Booster", value); }
    }
     /// <summary>
     /// Defaults to 0 when nothing has been saved.
     /// </summary>
     public int currentIndex
     {
        get {  return PlayerPrefs.GetInt("Obj_CurrentIndex" , 0);}
        set {  PlayerPrefs.SetInt("Obj_CurrentIndex" , value); }
     }
}

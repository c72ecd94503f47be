using UnityEngine;


public class DataManager : MonoBehaviour
{
    /// <summary>
    /// These key names are shared with other code: InAppPurchases also writes "TotalCoins" and
    /// "RemoveAds" as literal strings, so renaming a key here means changing those literals as
    /// well.
    /// </summary>
    public const string totalCoins = "TotalCoins";
    public const string bestDistance = "BestDistance";
    public const string powerUpTime = "PowerUpTime";
    /// <summary>
    /// TotalScore is stored under the key "TotalDistance"; changing this string would leave
    /// existing saved totals unread.
    /// </summary>
    public const string Total_score = "TotalDistance";
    public const string RemoveAdsString = "RemoveAds";
    /// <summary>
    /// Singleton reference, set by the first instance's Awake; any later DataManager destroys
    /// itself.
    /// </summary>
    public static DataManager data;

    private string currentPlayerPrefs = "CPPKs";
    private string BuyPlayer = "Owned";
    private string BuyDress = "OwnedDresses";
    private string lastDay = "LastDay";


    private string isChallengeCompletePrefs = "isChallengeCompletePrefs";
    private string _currentAlphabetIndex = "_currentAlphabetIndex";
    internal string _IsAlphabetPick = "IsAlphabetPick";
    string GetCurrentChallenge = "GetCurrentDayChellengedPrefs";

    void Awake()
    {
        // Destroy(gameObject) removes the duplicate's whole GameObject, including any other
        // components on it, not just this script.
        if (data == null)
        {
            data = this;
        }
        else {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// this setting use of music/sound option in game
    /// </summary>
    public int MusicIsOn
    {
        set
        {
            PlayerPrefs.SetInt("Music", value);
        }
        //will return previos state of music/sound
        get
        {
            return PlayerPrefs.GetInt("Music", 1);//when launch game it will set music/sound always on
        }


    }

    public int TotalCoins
    {
        set
        {
            PlayerPrefs.SetInt(totalCoins, value);
        }
        get
        {
            // Both branches give 0 for a key that was never saved. For example, on first launch
            // TotalCoins reads 0, and a += 2500 then stores 2500.
            if (PlayerPrefs.HasKey(totalCoins))
            {
                return PlayerPrefs.GetInt(totalCoins);
            }
            else
            {
                return 0;
            }
        }
    }

    public int TotalScore
    {
        set
        {
            PlayerPrefs.SetInt(Total_score, value);
        }
        get
        {
            if (PlayerPrefs.HasKey(Total_score))
            {
                return PlayerPrefs.GetInt(Total_score);
            }
            else
            {
                return 0;
            }
        }
    }

    public int BestScore
    {
        set
        {
            PlayerPrefs.SetInt(bestDistance, value);
        }
        get
        {
            if (PlayerPrefs.HasKey(bestDistance))
            {
                return PlayerPrefs.GetInt(bestDistance);
            }
            else
            {
                return 0;
            }
        }
    }

    public int RemoveAdds
    {
        set
        {
            PlayerPrefs.SetInt(RemoveAdsString, value);
            
        }
        get
        {
            if (PlayerPrefs.HasKey(RemoveAdsString))
            {
                return PlayerPrefs.GetInt(RemoveAdsString, 0);
            }
            else
            {
               
                return 0;
            }
        }
    }

    public int FirstTimePlay
    {
        set
        {
            // Write-once: the first assignment stores the value and later assignments are ignored
            // while the key exists, so FirstTimePlay keeps its first value until PlayerPrefs is
            // cleared.
            if (PlayerPrefs.HasKey("FTP"))
            {

            }
            else
            {
                PlayerPrefs.SetInt("FTP", value);
            }
        }
        get
        {
            
            return PlayerPrefs.GetInt("FTP",0);
        }

    }


    public int LifeTimeCoins
    {
        set
        {
             PlayerPrefs.SetInt("LTC", value);
        }
        get
        {
            return PlayerPrefs.GetInt("LTC",0);
        }
    }

    public int LifeTimeDistance
    {
        set
        {
             PlayerPrefs.SetInt("LTD", value);
        }
        get
        {
            return PlayerPrefs.GetInt("LTD",0);
        }
    }

    public int GamesPlayed
    {
        set
        {
            PlayerPrefs.SetInt("GP", value);
        }
        get
        {
            return PlayerPrefs.GetInt("GP",0);
        }
    }

    /// <summary>
    /// Stored under "BD", which is separate from the "BestDistance" key that BestScore uses, so the
    /// two values are saved and read independently.
    /// </summary>
    public int BestDistance
    {
        set
        {
            PlayerPrefs.SetInt("BD", value);
        }
        get
        {
            return PlayerPrefs.GetInt("BD",0);
        }
    }

    public int HighestCoins
    {
        set
        {
            PlayerPrefs.SetInt("HCs", value);
        }
        get
        {
            return PlayerPrefs.GetInt("HCs",0);
        }
    }

    public int RedDiamonds
    {
        set
        {
            PlayerPrefs.SetInt("RedDiamonds", value);
        }
        get
        {
            return PlayerPrefs.GetInt("RedDiamonds",0);
        }
    }
    /// <summary>
    /// Changes persist only through the setter, so callers assign the whole array back after
    /// editing it, as PlayerSelection.BuyPlayer does. PlayerSelection treats an empty array on read
    /// as nothing saved yet.
    /// </summary>
    public bool[] ownedPlayers
    {
        set
        {
            PlayerPrefsX.SetBoolArray(BuyPlayer, value);
        }
        get
        {
    
            return PlayerPrefsX.GetBoolArray(BuyPlayer);
        }
    }

    public bool[] _newDress
    {
        set
        {
            PlayerPrefsX.SetBoolArray(BuyDress, value);
        }
        get
        {

            return PlayerPrefsX.GetBoolArray(BuyDress);
        }
    }
    public int TotalDiamondsPick
    {
        set
        {
            PlayerPrefs.SetInt("TotalDiamonds", value);
        }
        get
        {
            return PlayerPrefs.GetInt("TotalDiamonds", 0);
        }
    }
    public int LastDayPlay
    {
        set
        {
            PlayerPrefs.SetInt(lastDay, value);
        }
        get
        {
            return PlayerPrefs.GetInt(lastDay,0);
        }
    }

    /// <summary>
    /// Stored through PlayerPrefsPlus rather than PlayerPrefs, and reads as false when unset.
    /// </summary>
    public bool isChallengeComplete
    {
        set
        {
            PlayerPrefsPlus.SetBool(isChallengeCompletePrefs, value);
        }
        get
        {

            return PlayerPrefsPlus.GetBool(isChallengeCompletePrefs, false);
        }
    }
    public int currentAlphabetIndex
    {
        set
        {
             PlayerPrefs.SetInt(_currentAlphabetIndex, value);
        }
        get
        {

             return PlayerPrefs.GetInt(_currentAlphabetIndex, 0);
        }
    }
    public bool[] IsAlphabetPick
    {
        set
        {
            PlayerPrefsX.SetBoolArray(_IsAlphabetPick, value);
        }
        get
        {

            return PlayerPrefsX.GetBoolArray(_IsAlphabetPick);
        }
    }
    /// <summary>
    /// Defaults to -1 rather than 0, so callers can tell "nothing stored yet" apart from challenge
    /// index 0.
    /// </summary>
    public int GetTodaysChallengedIndex
    {
        set
        {
            PlayerPrefs.SetInt(GetCurrentChallenge, value);
        }
        get
        {

            return PlayerPrefs.GetInt(GetCurrentChallenge,-1);
        }
    }

   
    
}

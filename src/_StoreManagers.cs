/*
 * Runs a singleton upgrade store for three power-ups: magnet time, jet pack power and a score
 * multiplier. Each one has an effect value, a coin price and a progress-bar fill between 0 and 1,
 * all kept in PlayerPrefs. Awake loads each group when its keys exist and otherwise saves the
 * current defaults. A buy with enough coins and an unfilled bar adds 0.2 to the bar, takes the
 * price from DataManager.data.TotalCoins, adds 5 to the effect, doubles the price and saves
 * everything. Without enough coins, a popup shows for half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _StoreManagers : MonoBehaviour {

    /// <summary>
    /// Bar fills saved under the SMT, SFET and SDCD keys; each purchase adds 0.2 while the fill is
    /// below 1.
    /// </summary>
    float SMT_Value = 0;
    float SFET_Value = 0;
    float SST_Value = 0;
    float SDCD_value = 0;

    [Header("_______________________________________________")]
    [Header("Reference Images for Store")]
    public Image JetPack = null;
    public Image MagnetBar = null;
    public Image DoubleCoinsBar = null;
	public static _StoreManagers instance;
	public GameObject _Store;
	public GameObject _UpgradeStore;
	public Text MagnetText;
	public Text JetPackText;
	public Text MultiplierText;

	/// <summary>
	/// Each key string below pairs with the value field after it; the jet pack power is stored
	/// under the Booster key.
	/// </summary>
	string BoostTimeString = "Booster";
	public float _JetPackPower = 7;
	string MagnetTimeString = "MagnetTime";
	public float _MagnetsTime = 7;
	string DoubleCoinsDistanceString = "DoubleCoins";
	public float _ScoreMultiplier =7;

	string validMagnetToBuyString = "ValidCoinsToBuyMagnet";
	/// <summary>
	/// Starting price; each purchase doubles it, so 500 becomes 1000, then 2000.
	/// </summary>
	public int validBuyMagnetCoins = 500;
	string validFireEmojiToBuyString = "ValidcoinsToBuyFire";
	public int Valid_Buy_JetPack_Coins = 500;
	string validDoubleCoinDistanceToBuyString = "ValidCoinsToBuyDoubleCoins";
	public int Valid_Buy_Multiplier_Coins = 500;

    string SaveMagnetTime = "SMT";
    string Save_Jet_Pack_Power = "SFET";
    string Save_Multiplier_Power = "SDCD";

	void Awake()
    {
		instance = this;

        // If any one of the three keys is missing, all three are rewritten from the field values,
        // replacing any that were saved.
        if (PlayerPrefs.HasKey (BoostTimeString) && PlayerPrefs.HasKey (MagnetTimeString)	&& PlayerPrefs.HasKey (DoubleCoinsDistanceString)) {
			_JetPackPower = PlayerPrefs.GetFloat (BoostTimeString);
			_MagnetsTime = PlayerPrefs.GetFloat (MagnetTimeString);
			_ScoreMultiplier = PlayerPrefs.GetFloat (DoubleCoinsDistanceString);
		} else {
			PlayerPrefs.SetFloat (BoostTimeString, _JetPackPower);
			PlayerPrefs.SetFloat (MagnetTimeString, _MagnetsTime);
			PlayerPrefs.SetFloat (DoubleCoinsDistanceString, _ScoreMultiplier);
		}

		// Only the jet pack price key decides whether all three prices are loaded;
		// PlayerPrefs.GetInt returns 0 for a key that is absent.
		if (PlayerPrefs.HasKey (validFireEmojiToBuyString)) {
			validBuyMagnetCoins = PlayerPrefs.GetInt (validMagnetToBuyString);
			Valid_Buy_JetPack_Coins= PlayerPrefs.GetInt(validFireEmojiToBuyString);
			Valid_Buy_Multiplier_Coins = PlayerPrefs.GetInt(validDoubleCoinDistanceToBuyString);
		} else {
			PlayerPrefs.SetInt (validMagnetToBuyString,validBuyMagnetCoins);
			PlayerPrefs.SetInt (validFireEmojiToBuyString, Valid_Buy_JetPack_Coins);
			PlayerPrefs.SetInt (validDoubleCoinDistanceToBuyString, Valid_Buy_Multiplier_Coins);
		}

        // Bar images are set only when all three fills were saved; otherwise they keep their scene
        // fill while zeros are saved.
        if (PlayerPrefs.HasKey(SaveMagnetTime) && PlayerPrefs.HasKey(Save_Jet_Pack_Power) && PlayerPrefs.HasKey(Save_Multiplier_Power))
        {
            SMT_Value = PlayerPrefs.GetFloat(SaveMagnetTime);
            SFET_Value = PlayerPrefs.GetFloat(Save_Jet_Pack_Power);
            SDCD_value = PlayerPrefs.GetFloat(Save_Multiplier_Power);
            MagnetBar.fillAmount = SMT_Value;
            JetPack.fillAmount = SFET_Value;
            DoubleCoinsBar.fillAmount = SDCD_value;
        }
        else
        {
            PlayerPrefs.SetFloat(SaveMagnetTime, SMT_Value);
            PlayerPrefs.SetFloat(Save_Jet_Pack_Power, SFET_Value);
            PlayerPrefs.SetFloat(Save_Multiplier_Power, SDCD_value);
        }


		MagnetText.text = validBuyMagnetCoins.ToString ();
		JetPackText.text = Valid_Buy_JetPack_Coins.ToString ();
		MultiplierText.text = Valid_Buy_Multiplier_Coins.ToString ();
    }

	public void BuyMagnet()
	{
        int coins = DataManager.data.TotalCoins;

		// Enough coins but a full bar does nothing, not even the popup.
		if (coins >= validBuyMagnetCoins) {
            if (SMT_Value < 1)
            {
                SMT_Value += 0.2f;
                MagnetBar.fillAmount = SMT_Value;
                // Coins come off a local copy that is written back to DataManager.data before the
                // coin display refreshes, so the display reads the new total.
                coins -= validBuyMagnetCoins;
                PlayerPrefs.SetFloat(SaveMagnetTime, SMT_Value);
                DataManager.data.TotalCoins = coins;

                // Effect grows by 5 per purchase: a magnet time of 7 becomes 12, then 17.
                _MagnetsTime += 5;
                PlayerPrefs.SetFloat(MagnetTimeString, _MagnetsTime);
                validBuyMagnetCoins += validBuyMagnetCoins;
                MagnetText.text = validBuyMagnetCoins.ToString();

                UserInterface_Manager.Instance.UpdateTotalCoins();

                PlayerPrefs.SetInt(validMagnetToBuyString, validBuyMagnetCoins);
            }
		} else {
            // A full bar returns without the popup even when coins are short.
            if (SMT_Value == 1)
            {
                return;
            }
            _Store.SetActive (true);
			// Invoke looks up the method by name, so renaming HidePopUp breaks this without a
			// compile error.
			Invoke ("HidePopUp", 0.5f);

        }
	}

	/// <summary>
	/// Same steps as BuyMagnet, applied to the jet pack power, its price and its bar.
	/// </summary>
	public void BuyJetPack()
	{
		int coins = DataManager.data.TotalCoins;

		if (coins >= Valid_Buy_JetPack_Coins) {
            if (SFET_Value < 1)
            {
                SFET_Value += 0.2f;
                JetPack.fillAmount = SFET_Value;
                coins -= Valid_Buy_JetPack_Coins;
                PlayerPrefs.SetFloat(Save_Jet_Pack_Power, SFET_Value);
                DataManager.data.TotalCoins = coins;

                _JetPackPower = _JetPackPower + 5;
                PlayerPrefs.SetFloat(BoostTimeString, _JetPackPower);
                Valid_Buy_JetPack_Coins += Valid_Buy_JetPack_Coins;
                JetPackText.text = Valid_Buy_JetPack_Coins.ToString();

                UserInterface_Manager.Instance.UpdateTotalCoins();

                PlayerPrefs.SetInt(validFireEmojiToBuyString, Valid_Buy_JetPack_Coins);
            }
		} else {
            if (SFET_Value == 1)
            {
                return;
            }
            _Store.SetActive (true);
			Invoke ("HidePopUp", 0.5f);
		}
	}

	/// <summary>
	/// Same steps as BuyMagnet, applied to the score multiplier, its price and its bar.
	/// </summary>
	public void Buy_Score_multiplier()
	{
		int coins = DataManager.data.TotalCoins;

		if (coins >= Valid_Buy_Multiplier_Coins) {
            if (SDCD_value < 1)
            {
                SDCD_value += 0.2f;
                DoubleCoinsBar.fillAmount = SDCD_value;
                coins -= Valid_Buy_Multiplier_Coins;
                PlayerPrefs.SetFloat(Save_Multiplier_Power, SDCD_value);
                DataManager.data.TotalCoins = coins;

                _ScoreMultiplier += 5;
                PlayerPrefs.SetFloat(DoubleCoinsDistanceString, _ScoreMultiplier);
                Valid_Buy_Multiplier_Coins += Valid_Buy_Multiplier_Coins;
                MultiplierText.text = Valid_Buy_Multiplier_Coins.ToString();

                UserInterface_Manager.Instance.UpdateTotalCoins();

                PlayerPrefs.SetInt(validDoubleCoinDistanceToBuyString, Valid_Buy_Multiplier_Coins);
            }
		} else {
            if (SDCD_value == 1)
            {
                return;
            }
            _Store.SetActive (true);
			Invoke ("HidePopUp", 0.5f);
		}
	}
    /// <summary>
    /// Target of the Invoke calls in the buy methods; hides the popup they show when coins are
    /// short.
    /// </summary>
    void HidePopUp()
    {
        _Store.SetActive (false);
    }

    /// <summary>
    /// Fills all three bars, so later buys stop, and sets RemoveAdds to 1. Prices and price labels
    /// are left unchanged.
    /// </summary>
    public void AllUpgrades()
    {
        SMT_Value = 1;
        PlayerPrefs.SetFloat(SaveMagnetTime, SMT_Value);
        MagnetBar.fillAmount = 1;

        SFET_Value = 1;
        PlayerPrefs.SetFloat(Save_Jet_Pack_Power, SFET_Value);
        JetPack.fillAmount = 1;

        SDCD_value = 1;
        PlayerPrefs.SetFloat(Save_Multiplier_Power, SDCD_value);
        DoubleCoinsBar.fillAmount = 1;

        // Each effect is set to 30 whatever its current value.
        _JetPackPower = 30;
        PlayerPrefs.SetFloat(BoostTimeString, _JetPackPower);

        _MagnetsTime = 30;
        PlayerPrefs.SetFloat(MagnetTimeString, _MagnetsTime);

        _ScoreMultiplier = 30;
        PlayerPrefs.SetFloat(DoubleCoinsDistanceString, _ScoreMultiplier);

        DataManager.data.RemoveAdds = 1;
        print("All Power Ups Upgraded");
    }
}

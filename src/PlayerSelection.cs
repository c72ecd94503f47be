/*
 * Drives a character-and-dress shop where one character is centred at a time with DOTween moves. A
 * single button either starts the game or buys the shown character or dress with diamonds. Owned
 * characters and dresses are held in isBuy and newDress, loaded from DataManager in Start and
 * written back after each purchase. Next and Previous slide characters on and off screen and call
 * CharacterToBuy to refresh the button. BuyDressOne switches the previewed texture and price, and
 * BuyPlayer acts on whatever the button currently shows, opening the Store when diamonds are
 * short.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PlayerSelection : MonoBehaviour
{
    public GameObject[] _Player;
    public List<string> _playerNames;
    public GameObject[] _DressPanel;
    /// <summary>
    /// Indexes _Player, _playerNames, _DressPanel, Player_Price, playerMaterial and isBuy, so those
    /// arrays must line up element for element.
    /// </summary>
    private int _currentPlayer = 0;
    public List<int> Player_Price;
    public Text PriceButtonText, PlayerNameText;
    public Image coinImage;
    public bool[] isBuy;
    [Header("Transform Points")]
    public Transform RightPoint;
    public Transform CenterPoint, LeftPoint;
    public GameObject Store, CharacterSelection;
    public bool[] newDress;
    public List<int> dress_price;
    int currentDress;
    public Material[] playerMaterial;
    public Texture[] player_Dress_Texture;
    /// <summary>
    /// Selected dress index, shared across characters. It indexes newDress, dress_price and
    /// player_Dress_Texture, and changing character does not reset it.
    /// </summary>
    int currentDressIndex;

    // Use this for initialization
    void Start()
    {
       
        // An empty saved array means nothing has been saved yet, so the Inspector values of isBuy
        // and newDress stay as the defaults.
        if (DataManager.data.ownedPlayers.Length != 0)
            isBuy = DataManager.data.ownedPlayers;

        if (DataManager.data._newDress.Length != 0)
        {
            newDress = DataManager.data._newDress;
        }
        // Only the owned case is set here; for an unowned first character the button keeps the
        // text it has in the scene.
        if (isBuy[_currentPlayer])
        {
            PriceButtonText.text = "START";
            coinImage.gameObject.SetActive(false);
            _DressPanel[_currentPlayer].SetActive(true);
        }

        _Player[_currentPlayer].transform.DOMove(CenterPoint.position, 0.75f, false);
        PlayerNameText.text = _playerNames[_currentPlayer];
    }

    public void Next()
    {
        // Stops at the last character instead of wrapping around; Previous stops at 0 the same
        // way.
        if (_currentPlayer == _Player.Length - 1)
        {
            return;
        }
        // The outgoing character tweens to RightPoint over 0.75 s while the incoming one tweens to
        // CenterPoint; Previous does the same with LeftPoint.
        _Player[_currentPlayer].transform.DOMove(RightPoint.position, 0.75f, false);
        _DressPanel[_currentPlayer].SetActive(false);
        _currentPlayer++;
        _DressPanel[_currentPlayer].SetActive(true);
        _Player[_currentPlayer].transform.DOMove(CenterPoint.position, 0.75f, false);
        PlayerNameText.text = _playerNames[_currentPlayer];
        CharacterToBuy(_currentPlayer);
    }
    public void Previous()
    {
        if (_currentPlayer == 0)
        {
            return;
        }
        _Player[_currentPlayer].transform.DOMove(LeftPoint.position, 0.75f, false);
        _DressPanel[_currentPlayer].SetActive(false);
        _currentPlayer--;
        _DressPanel[_currentPlayer].SetActive(true);
        _Player[_currentPlayer].transform.DOMove(CenterPoint.position, 0.75f, false);
        PlayerNameText.text = _playerNames[_currentPlayer];
        CharacterToBuy(_currentPlayer);
    }
    void CharacterToBuy(int index)
    {
        UserInterface_Manager.Instance.UpdateTotalCoins();
        // For an owned character the button reflects the selected dress: START if that dress is
        // owned, otherwise its price. The "Santa" key records this character index, and
        // UserInterface_Manager reads it to show the matching demo player.
        if (isBuy[index])
        {         
            if (newDress[currentDressIndex])
            {
                PriceButtonText.text = "START";
                coinImage.gameObject.SetActive(false);
                PlayerPrefs.SetInt("Santa",index);
            }
            else
            {
                PriceButtonText.text = dress_price[currentDressIndex].ToString();
                coinImage.gameObject.SetActive(true);
            }
        }
        else
        {
            PriceButtonText.text = Player_Price[_currentPlayer].ToString();
            coinImage.gameObject.SetActive(true);
        }
    }
    public void BuyPlayer()
    {
        if (isBuy[_currentPlayer])
        {
            if (newDress[currentDressIndex])
            {
                SceneManager.LoadScene(1);
            }
            else if (DataManager.data.TotalDiamondsPick >= dress_price[currentDressIndex])
            {
                // For example, with the character owned, the selected dress unowned at price 300
                // and 500 diamonds, 300 are deducted (leaving 200) and the dress is marked owned
                // and saved. CharacterToBuy then switches the button to START, and the next press
                // loads scene 1.
                DataManager.data.TotalDiamondsPick -= dress_price[currentDressIndex];
                newDress[currentDressIndex] = true;
                DataManager.data._newDress = newDress;
                CharacterToBuy(_currentPlayer);
            }
            else
            {
                // Not enough diamonds: the unowned dress preview is reverted before the Store
                // panel replaces character selection.
                BackToPreviousDress();
                CharacterSelection.SetActive(false);
                Store.SetActive(true);
            }
        }
        else
        {
            if (DataManager.data.TotalDiamondsPick >= Player_Price[_currentPlayer])
            {
                DataManager.data.TotalDiamondsPick -= Player_Price[_currentPlayer];
                isBuy[_currentPlayer] = true;
                // Assigning the array back through the setter is what saves the purchase to
                // PlayerPrefs.
                DataManager.data.ownedPlayers = isBuy;
                CharacterToBuy(_currentPlayer);
            }
            else
            {
                CharacterSelection.SetActive(false);
                Store.SetActive(true);
            }
        }
    }
    public void BuyDressOne(int index)
    {
        currentDressIndex = index;
        // Preview works only for owned characters. The texture is applied at once, so the dress
        // can be seen before it is bought.
        if (isBuy[_currentPlayer])
        {
            playerMaterial[_currentPlayer].mainTexture = player_Dress_Texture[index];
            if (newDress[index] == false)
            {
                PriceButtonText.text = dress_price[index].ToString();
                coinImage.gameObject.SetActive(true);
            }
            else
            {
                PriceButtonText.text = "START";
                coinImage.gameObject.SetActive(false);
            }
        }
        else
        {
            print("Please Buy Character");
        }
    }
    public void BackToPreviousDress()
    {
        if (newDress[currentDressIndex]) { return; }

        // Puts both characters' materials back on fixed textures (index 0 for the first, 6 for the
        // second) and shows START. It does nothing if the selected dress is owned.
        playerMaterial[0].mainTexture = player_Dress_Texture[0];
        playerMaterial[1].mainTexture = player_Dress_Texture[6];
        PriceButtonText.text = "START";
    }
}

/*
 * Keeps a rotating list of seven single-run missions as a singleton. Start loads each threshold
 * and the current position from DataPresistance.instance, builds the mission texts from those
 * thresholds and shows the current mission and the next two. Gameplay reports tallies through
 * IsObjectiveComplete. A tally that matches the current mission and reaches its threshold raises
 * that threshold, moves to the next mission and writes the values back. It also latches IsComplete
 * until GetDataFromPrefs clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adding this component also adds DataPresistance to the GameObject; the values themselves are
/// read through its static instance.
/// </summary>
[RequireComponent(typeof(DataPresistance))]
public class _ObjectiveManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null for anyone reading it before this Start runs.
    /// </summary>
    public static _ObjectiveManager Instance;

    public List<string> _objectivesList;
    public Text mission1Text;
    public Text mission2Text;
    public Text mission3Text;
    /// <summary>
    /// Defaults only; GetDataFromPrefs replaces all of these in Start.
    /// </summary>
    private int _Coins = 100;
    private int _Gems = 100;
    private int _Distance = 500;
    private int _Score = 5000;
    private int _MagnetsPicks =2;
    private int _JetPackPicks = 2;
    private int _ScoreBoosterPicks = 2;
    public bool IsComplete;
    /// <summary>
    /// Position of the current mission in _objectivesList, 0 to 6.
    /// </summary>
    private int currentIndex;

    void Start()
    {
        Instance = this;
        GetDataFromPrefs();
        InitObjectives();
        UpdateUI();
    }

    /// <summary>
    /// Appends rather than replaces, so the list must start empty for the stored index to point at
    /// the right text. The texts are built only from Start, so raised thresholds show after the
    /// next Start.
    /// </summary>
    void InitObjectives()
    {
        // The order here defines the indices stored in currentIndex. IsObjectiveComplete matches
        // each key against the word of its text.
        _objectivesList.Add("Collect " + _Coins + " Coins In Single Run.");
        _objectivesList.Add("Collect "+ _Gems + " Gems In Single Run.");
        _objectivesList.Add("Run " + _Distance + " Meters In Single Run.");
        _objectivesList.Add("Score " + _Score + " Points In Single Run.");
        _objectivesList.Add("Pickup " + _MagnetsPicks + " Magnets In Single Run.");
        // This jet pack mission's text says BoomStick, and the JetPack case searches for that
        // word.
        _objectivesList.Add("Pickup " + _JetPackPicks + " BoomStick In Single Run.");
        _objectivesList.Add("Pickup " + _ScoreBoosterPicks + " Score Boosters In Single Run.");
    }

    /// <summary>
    /// Clearing IsComplete lets one more mission complete; the texts and mission labels are not
    /// rebuilt here.
    /// </summary>
    internal void GetDataFromPrefs()
    {
        _Coins = DataPresistance.instance._Coins;
        _Gems = DataPresistance.instance._Gems;
        _Distance = DataPresistance.instance._Distance;
        _Score = DataPresistance.instance._Score;
        _MagnetsPicks = DataPresistance.instance._MagnetsPicks;
        _JetPackPicks = DataPresistance.instance._JetPackPicks;
        _ScoreBoosterPicks = DataPresistance.instance._ScoreBoosterPicks;
        currentIndex = DataPresistance.instance.currentIndex;
        IsComplete = false;
    }

    void SetDataToPrefs()
    {
        DataPresistance.instance._Coins = _Coins;
        DataPresistance.instance._Gems = _Gems;
        DataPresistance.instance._Distance = _Distance;
        DataPresistance.instance._Score = _Score;
        DataPresistance.instance._MagnetsPicks= _MagnetsPicks;
        DataPresistance.instance._JetPackPicks = _JetPackPicks;
        DataPresistance.instance._ScoreBoosterPicks = _ScoreBoosterPicks;
        DataPresistance.instance.currentIndex = currentIndex;
    }

    /// <summary>
    /// value is the run's tally for key. It counts only when the current objective's text holds
    /// the key's word. Coins go 100, 200, 400; magnets go 2, 4, 6.
    /// </summary>
    internal void IsObjectiveComplete(int value, string key)
    {
        // Latch: at most one mission completes between calls to GetDataFromPrefs.
        if (IsComplete)
        {
            return;
        }
        // A key that matches no case changes nothing.
        switch (key)
        {
            case "Gems":
                // With _Gems at 100, a tally of 150 sets it to 200 and moves to the next mission.
                if (_objectivesList[currentIndex].Contains(key) && value >= _Gems)
                {
                    _Gems *= 2;
                    // Wraps after the last of the seven: index 6 moves to 0.
                    currentIndex = (currentIndex + 1) % _objectivesList.Count;
                    IsComplete = true;
                    SetDataToPrefs();
                }
                break;
            case "Coins":
                if (_objectivesList[currentIndex].Contains(key) && value >= _Coins)
                {
                    _Coins *= 2;
                    currentIndex = (currentIndex + 1) % _objectivesList.Count;
                    IsComplete = true;
                    SetDataToPrefs();
                }
                break;
            case "Meters":
                if (_objectivesList[currentIndex].Contains(key) && value >= _Distance)
                {
                    _Distance *= 2;
                    currentIndex = (currentIndex + 1) % _objectivesList.Count;
                    IsComplete = true;
                    SetDataToPrefs();
                }
                break;
            case "Score":
                // StartsWith rather than Contains, because the score-booster text also holds the
                // word Score but starts with Pickup.
                if (_objectivesList[currentIndex].StartsWith(key) && value >= _Score)
                {
                    _Score *= 2;
                    currentIndex = (currentIndex + 1) % _objectivesList.Count;
                    IsComplete = true;
                    SetDataToPrefs();
                }
                break;
            case "Magnet":
                if (_objectivesList[currentIndex].Contains(key) && value >= _MagnetsPicks)
                {
                    // Pickup thresholds grow by 2 instead of doubling.
                    _MagnetsPicks += 2;
                    currentIndex = (currentIndex + 1) % _objectivesList.Count;
                    IsComplete = true;
                    SetDataToPrefs();
                }
                break;
            case "JetPack":
                if (_objectivesList[currentIndex].Contains("BoomStick") && value >= _JetPackPicks)
                {
                    _JetPackPicks += 2;
                    currentIndex = (currentIndex + 1) % _objectivesList.Count;
                    IsComplete = true;
                    SetDataToPrefs();
                }
                break;
            case "ScoreBooster":
                if (_objectivesList[currentIndex].Contains("Score Boosters") && value >= _ScoreBoosterPicks)
                {
                    _ScoreBoosterPicks += 2;
                    currentIndex = (currentIndex + 1) % _objectivesList.Count;
                    IsComplete = true;
                    SetDataToPrefs();
                }
                break;
        }
    }

    /// <summary>
    /// Labels use the 0-based position and wrap: at index 5 the three lines are numbered 5, 6 and
    /// 0. This runs only from Start, so the lines stay as they were after a mission completes in
    /// the same session.
    /// </summary>
    void UpdateUI()
    {
        mission1Text.text = currentIndex + ". " + _objectivesList[currentIndex];
        mission2Text.text = ((currentIndex + 1) % _objectivesList.Count) + ". " + _objectivesList[(currentIndex + 1) % _objectivesList.Count];
        mission3Text.text = ((currentIndex + 2) % _objectivesList.Count) + ". " + _objectivesList[(currentIndex + 2) % _objectivesList.Count];
    }

    /// <summary>
    /// Plain substring test on the current text, so "Score" is true for both the score mission and
    /// the score-booster mission.
    /// </summary>
    internal bool GetCurrentObjective(string value)
    {
        if(_objectivesList[currentIndex].Contains(value))
        {
            return true;
        }
        return false;
    }
}

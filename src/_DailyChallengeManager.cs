/*
 * Runs a daily letter-collecting challenge as a singleton. Start loads the saved state from
 * DataManager.data and moves to the next word when the day of the year has changed since the last
 * play. It then colours each letter image grey or green and shows either the challenge panel or
 * the timer panel. GetAlphabet spawns collectable letters in turn. UpdateIndexValue records a
 * pick, saves it and rechecks completion, which pays 500 diamonds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _DailyChallengeManager : MonoBehaviour
{
    public static _DailyChallengeManager Instance;
    private int currentDay;
    /// <summary>
    /// Day-of-year numbers, 1 to 366. Init_Challenge only tests them for inequality, so any other
    /// day number starts the next word.
    /// </summary>
    private int lastDay;
    public bool isChallengeComplete;
    public List<Words> _AllWords;
    /// <summary>
    /// One flag per letter of the current word. When no picks are saved, this is the word's own
    /// List object, so marking a pick also changes that list.
    /// </summary>
    public List<bool> IsAlphabetPicked;
    /// <summary>
    /// Letter position GetAlphabet tries next; it wraps to 0 after the last letter.
    /// </summary>
    public int currentIndex;
    public int currentChallenge;
    private Words word;
    public Image[] DailyChallengeText_Image;
    public GameObject timerPanel;
    public GameObject dailyChallengePanel;
    public HorizontalLayoutGroup layoutgroup;
    

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        isChallengeComplete = DataManager.data.isChallengeComplete;
        currentChallenge = DataManager.data.GetTodaysChallengedIndex;
        lastDay = DataManager.data.LastDayPlay;
        currentDay = DateTime.Now.Date.DayOfYear;

        print("Current Index\t" + currentChallenge);

        // Init_Challenge must run first, because it may advance currentChallenge and reset the
        // saved picks that Initialize_Challenge_Data reads, and the state that the panels show.
        Init_Challenge();
        SetActiveDefaultGameObject();
        Initialize_Challenge_Data();
        AdjustImageSize(word.Alphabets.Count);
    }

    void Initialize_Challenge_Data()
    {
        currentIndex = DataManager.data.currentAlphabetIndex;
        word = _AllWords[currentChallenge];
        bool[] savedPicks = DataManager.data.IsAlphabetPick;
        // An empty saved array means nothing is stored yet, so the word's default flags are used.
        if (savedPicks.Length == 0)
        {
            IsAlphabetPicked = word.IsAlphabetPicked;
        }
        else
        {
            IsAlphabetPicked = savedPicks.ToList();
        }
        // The image array, the flags and both sprite arrays must each hold at least as many
        // entries as the word has letters. Images past that count keep their scene state.
        for (int i = 0; i < word.Alphabets.Count; i++)
        {
            DailyChallengeText_Image[i].gameObject.SetActive(true);
            if (!IsAlphabetPicked[i])
            {
                DailyChallengeText_Image[i].sprite = word.GreyAlphabet[i];
            }
            else
            {
                DailyChallengeText_Image[i].sprite = word.GreenAlphabet[i];
            }
        }

    }

    void Init_Challenge() //On Changing of day , it has to initialize next challenge
    {
        // Finished today keeps the saved challenge. Unfinished today falls through both checks and
        // also keeps it.
        if (isChallengeComplete && lastDay == currentDay)
        {
            return;
        }
        if (lastDay != currentDay)
        {
            lastDay = currentDay;
            isChallengeComplete = false;
            // With 5 words, index 4 moves on to 0.
            currentChallenge = (currentChallenge + 1) % _AllWords.Count;
            // ToArray copies the new word's default flags into the save, so the new word starts
            // with its defaults.
            DataManager.data.IsAlphabetPick = _AllWords[currentChallenge].IsAlphabetPicked.ToArray();

            DataManager.data.GetTodaysChallengedIndex = currentChallenge;
            DataManager.data.isChallengeComplete = isChallengeComplete;
            DataManager.data.LastDayPlay = lastDay;
        }
    }

    internal GameObject GetAlphabet()
    {
        GameObject g;
        if (isChallengeComplete) { return null; }
        int word_length = word.Alphabets.Count;
        // A picked or out-of-range slot still advances the index, and this call returns null. With
        // 4 letters and flags [true, false, false, false], index 0 gives null and moves to 1; the
        // next call spawns letter 1 and leaves index 2. A saved index of 5 on a 3-letter word
        // wraps to 0.
        if (currentIndex >= word_length || IsAlphabetPicked[currentIndex])
        {
            currentIndex = (currentIndex + 1) % word.Alphabets.Count;
            return null;
        }
        else
        {
            g = Instantiate(word.CollectableAlphabets[currentIndex]);
            // The name carries the letter position as text, so it can be read back from the
            // spawned object.
            g.name = currentIndex.ToString();
            currentIndex = (currentIndex + 1) % word_length;
            return g;
        }
    }

    /// <summary>
    /// Marks the letter as picked and its image green, saves the flags, rechecks completion, then
    /// swaps the panels.
    /// </summary>
    internal void UpdateIndexValue(int value)
    {
        IsAlphabetPicked[value] = true;
        DailyChallengeText_Image[value].sprite = word.GreenAlphabet[value];
        DataManager.data.IsAlphabetPick = IsAlphabetPicked.ToArray();
        isDailyChallengeComplete();
        SetActiveDefaultGameObject();
    }
    /// <summary>
    /// Exactly one of the two panels is active afterwards.
    /// </summary>
    void SetActiveDefaultGameObject()         // Update Daily Challenge Ui
    {
        if (isChallengeComplete)
        {
            timerPanel.SetActive(true);
            dailyChallengePanel.SetActive(false);
        }
        else
        {
            timerPanel.SetActive(false);
            dailyChallengePanel.SetActive(true);
        }
    }

    /// <summary>
    /// Stops at the first unpicked letter and saves false. Only a full pass with every flag true
    /// saves true and adds 500 diamonds. With an empty list the flag keeps its previous value.
    /// </summary>
    void isDailyChallengeComplete()
    {
        foreach(bool flag in IsAlphabetPicked)
        {
            if (flag)
            {
                isChallengeComplete = true;
                DataManager.data.isChallengeComplete = isChallengeComplete;
            }
            else
            {
                isChallengeComplete = false;
                DataManager.data.isChallengeComplete = isChallengeComplete;
                return;
            }
        }
        if (isChallengeComplete)
        {
            DataManager.data.TotalDiamondsPick += 500;
        }
    }

    /// <summary>
    /// Narrows the side padding as the word grows: 1 to 5 letters give 120, 6 give 60, 7 give 30
    /// and 8 give 0. Any other count leaves the padding as it was.
    /// </summary>
    void AdjustImageSize(int value)
    {
        switch (value)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                layoutgroup.padding.left = 120;
                layoutgroup.padding.right = 120;
                break;
            case 6:
                layoutgroup.padding.left = 60;
                layoutgroup.padding.right = 60;
                break;
            case 7:
                layoutgroup.padding.left = 30;
                layoutgroup.padding.right = 30;
                break;
            case 8:
                layoutgroup.padding.left = 0;
                layoutgroup.padding.right = 0;
                break;
        }
    }

}

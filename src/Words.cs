/*
 * Holds one challenge word's per-letter data in lists and sprite arrays read by letter position.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Words {

    public List<char> Alphabets;
    public List<GameObject> CollectableAlphabets;
    public List<bool> IsAlphabetPicked;
    public Sprite[] GreyAlphabet;
    public Sprite[] GreenAlphabet;

}

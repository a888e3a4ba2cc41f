/*
 * Serializable progress for one word: locked and solved flags, opened cover tile numbers, the
 * letter buttons offered, and how many leading letters tips have revealed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Picture
{
    public string picName;
    public bool locked;
    public bool solved;
    public List<int> openedTiles;
    public List<char> buttons;
    public int openedLetters;

    public Picture(string aPicName, List<char> aButtons)
    {
        picName = aPicName;
        locked = true;
        solved = false;
        openedTiles = new List<int>();
        buttons = aButtons;
        openedLetters = 0;
    }
}

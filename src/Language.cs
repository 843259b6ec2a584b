/*
 * Serializable containers for per-language UI text: each Language holds fixed-size string arrays
 * for sections of the interface, and each Drop entry holds the item names for one case.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

[Serializable]
public class Language
{
    public string[] Name_case = new string[25];
    public string[] Balance = new string[55];
    public string[] Task_progress = new string[10];
    public string[] left_board = new string[9];
    public string[] Obtained = new string[10];
    public string[] Text_for_progress = new string[10];
    public string[] Text_Button = new string[10];
    public string[] Success = new string[10];
    public Drop[] Drop_name = new Drop[20];
}
[Serializable]
public class Drop
{
    public string[] Case_items_name = new string[20];
}

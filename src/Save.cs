/*
 * Holds the data written when progress is saved: inventory entries as paired group and item
 * indices, money, nickname, avatar, ad and timer counters, level and experience. Save1 carries a
 * single timer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

[System.Serializable]
public class Save
{
    public int[] _Nomer_array_invent;
    public int[] _Nomer_array_invent_items;

    public int[] _PromoProverka;

    public int[] _ProgressProverka;

    public int[] Progress_counter;
    public long money;

    public string new_nik;

    public int Indavatar_save;


    public int proverka_Ads;
    public int proverka_Ads_free;
    public int proverla_Immediately;
    public int timer1_minute;
    public int timer_minute_Google;
    public int timer_minute_Donat;
    public bool Proverka_Google_Play;
    public bool Proverka_Donat;


    public int Level;
    public int xpLevel;

   
    /// <summary>
    /// Static, so binary serialization leaves it out.
    /// </summary>
    public static  Case_all cs = new Case_all();
}

[System.Serializable]
public class Save1
{
    public float timer;
}

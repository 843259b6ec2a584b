/*
 * Chooses the interface language, stores its code in PlayerPrefs and loads the matching JSON file
 * from streaming assets into the static lang that other scripts read. On first run the system
 * language picks the code, and later runs reuse the stored one. lang_chenge is false for Russian
 * and true otherwise, and the language button cycles through langArray.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class languageSysteam : MonoBehaviour
{
    public Image flag;
    public Game game;
    private string json;

    string[] langArray = { "ru_RU", "en_EN" };
    public static Language lang = new Language();

    public int Index = 1;

    public Sprite[] flag_sprite;


   
    public bool lang_chenge;
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("Language"))
        {
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                PlayerPrefs.SetString("Language", "ru_RU");

                lang_chenge = false;
            }
            else
            {
                PlayerPrefs.SetString("Language", "en_EN");
                lang_chenge = true;
            }
        }
        else
        {
            // Any stored code other than ru_RU counts as English.
            lang_chenge = PlayerPrefs.GetString("Language") != langArray[0];
        }
        Language_load();
    }
    private void Start()
    {
        for (int i = 0; i < langArray.Length; i++)
        {
            if (PlayerPrefs.GetString("Language") == langArray[i])
            {
                // Index is one-based: ru_RU is 1 and en_EN is 2.
                Index = i+1;
                break;
            }
        }
    }

    private void Language_load()
    {
        string path = Path.Combine(Application.streamingAssetsPath, PlayerPrefs.GetString("Language") + ".json");
        WWW www = new WWW(path);
        // Waits in a loop until the request finishes, so this call blocks until the file is read.
        while (!www.isDone)
        {

        }
        json = www.text;
        lang = JsonUtility.FromJson<Language>(json);
    }

    public void Cgenge()
    {
        // Wraps back to 1 after the last code; with two codes, reaching 2 means English.
        if (Index != langArray.Length)
        {
            Index++;
            lang_chenge = true;
        }
        else
        {
            Index = 1;
            lang_chenge = false;
        }
    }

    public void Chenge_language_button()
    {
        Cgenge();
        PlayerPrefs.SetString("Language", langArray[Index-1]);
        Language_load();
    }

   
}

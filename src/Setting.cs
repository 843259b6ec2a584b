/*
 * Runs the profile and settings screen: nickname, avatar choice, language switch and master
 * volume, sharing state with the Case_all component on the same GameObject. Start restores the
 * saved avatar, the language icons from the "Language" preference and the volume from "_Sound".
 * Update refreshes the nickname and totals labels every frame. Editing an avatar goes through
 * Chenge_Avater to open the picker, then OnMouseDown, which writes Indavatar_save and the preview
 * straight away, then Save_Avatar, which copies that choice to the other two images. Panel_Icon[4]
 * is the resting view that Exit_Chenge and Escape return to.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    /// <summary>
    /// Read directly in Start and Update, while the other methods reach the same Case_all through
    /// GetComponent.
    /// </summary>
    public Case_all case_All;
    public languageSysteam language;
    public GameObject[] Input_nik;
    /// <summary>
    /// Index 0 is the edit field; indexes 1 and 2 are the two places where the nickname is
    /// displayed.
    /// </summary>
    public Text[] Chenge_nik;
    public GameObject[] icon_setting;
    public GameObject[] Icon_profile;
    /// <summary>
    /// Index 0 is the picker overlay, index nomer is the opened subpanel, and index 4 is the
    /// default view, so at least five entries are needed.
    /// </summary>
    public GameObject[] Panel_Icon;
    public GameObject[] IconAvatar;
    public Text[] Total;
    public GameObject[] _Border;
    public GameObject[] LanguaheIcon;


    public Sprite[] _icon_setting;
    /// <summary>
    /// Indexed by Case_all.Indavatar_save, with the same order as Icon_profile so that a picked
    /// index selects the matching sprite.
    /// </summary>
    public Sprite[] _icon_Avatarka;

    public Slider VolumeSlider;

    public bool Icon_Sound = false;
    /// <summary>
    /// True means the English icon state is showing and false means the Russian one.
    /// </summary>
    public bool Chenge_Lang = false;


    public bool _Chenge_nik = false;
    public float Sound_Value;

    public int Idavatar;


    // Start is called before the first frame update
    public void Start()
    {
       

        IconAvatar[0].GetComponent<Image>().sprite = _icon_Avatarka[GetComponent<Case_all>().Indavatar_save];
        IconAvatar[1].GetComponent<Image>().sprite = _icon_Avatarka[GetComponent<Case_all>().Indavatar_save];
        IconAvatar[2].GetComponent<Image>().sprite = _icon_Avatarka[GetComponent<Case_all>().Indavatar_save];

        // These three avatar indexes are drawn without borders; OnMouseDown repeats the same list,
        // so both places must change together.
        if (case_All.Indavatar_save == 12 || case_All.Indavatar_save == 19 || case_All.Indavatar_save == 22)
        {
            _Border[0].SetActive(false);
            _Border[1].SetActive(false);
        }
        else
        {
            _Border[0].SetActive(true);
            _Border[1].SetActive(true);
        }

        // If the preference holds neither value, the icons and both flags keep their inspector
        // state.
        if(PlayerPrefs.GetString("Language") == "ru_RU")
        {
            icon_setting[0].SetActive(false);
            icon_setting[1].SetActive(true);
            Chenge_Lang = false;
            language.lang_chenge = false;
        }
        else if (PlayerPrefs.GetString("Language") == "en_EN")
        {
            icon_setting[0].SetActive(true);
            icon_setting[1].SetActive(false);
            Chenge_Lang = true;
            language.lang_chenge = true;
        }

        Debug.Log(PlayerPrefs.GetString("Language"));
        // Without a saved key, only the slider and listener get 0.5; Sound_Value is left as it is
        // and nothing is stored until Sound runs.
        if (PlayerPrefs.HasKey("_Sound"))
        {
            Sound_Value = PlayerPrefs.GetFloat("_Sound");
            AudioListener.volume = Sound_Value;
            VolumeSlider.value = Sound_Value;
        }
        else
        {
            VolumeSlider.value = 0.5f;
            AudioListener.volume = 0.5f;
        }





    }

    // Update is called once per frame
    public void Update()
    {
        // Falls back to "Player" when the shown name is empty, for example after saving an empty
        // field; Case_all.new_nik itself stays empty.
        if (Chenge_nik[1].text == string.Empty)
        {
            Chenge_nik[1].text = "Player";
            Chenge_nik[2].text = "Player";
        }

        // The German culture groups digits with dots, so 1234567 becomes "1.234.567$".
        Total[0].text = case_All.Progress_counter[4].ToString("N0", new System.Globalization.CultureInfo("de-DE")) + "$";
        Total[1].text = case_All.Progress_counter[1].ToString("N0", new System.Globalization.CultureInfo("de-DE")) + "";
        Total[2].text = case_All.timer1_minute + string.Empty;


        // Escape closes the picker only while the profile board (LeftBoard panel 4) and the
        // overlay are both open.
        if (Input.GetKeyDown(KeyCode.Escape) && GetComponent<LeftBoard>().Panel_chenge[4].activeSelf && Panel_Icon[0].activeSelf)
        {
            GetComponent<Case_all>().Audio_Open_Case();

            Panel_Icon[0].SetActive(false);
            Panel_Icon[1].SetActive(false);
            Panel_Icon[4].SetActive(true);
        }
    }

    /// <summary>
    /// Case_all.new_nik is written first and the two labels are then copied from it, so all three
    /// hold the same text.
    /// </summary>
    public void ChengeNik_Save()
    {
      

        _Chenge_nik = false;
        GetComponent<Case_all>().Audio_Open_Case();
        GetComponent<Case_all>().new_nik = Chenge_nik[0].text;
        Chenge_nik[1].text = GetComponent<Case_all>().new_nik;
        Chenge_nik[2].text = GetComponent<Case_all>().new_nik;
        Exit_Chenge();

    }

    /// <summary>
    /// Hides every panel and then reopens the default one, which leaves exactly one view active
    /// whatever was open before.
    /// </summary>
    public void Exit_Chenge()
    {
        GetComponent<Case_all>().Audio_Open_Case();
        foreach (GameObject Item in Panel_Icon)
        {
            Item.SetActive(false);

        }
        Panel_Icon[4].SetActive(true);
    }

    public void Chenge_Avater(int nomer)
    {
       
        
        // Exit_Chenge is called first to clear any subpanel left open before this one is shown.
        Exit_Chenge();
        GetComponent<Case_all>().Audio_Open_Case();
        Panel_Icon[4].SetActive(false);
        
        Panel_Icon[0].SetActive(true);
        Panel_Icon[nomer].SetActive(true);

        // Panel 3 is the avatar picker; its sprites are reloaded and renamed by
        // SptitePacker.Avatarka before the lookup.
        if (nomer == 3)
        {
            GetComponent<SptitePacker>().Avatarka();
            // Matches by sprite name so the preview starts on the currently saved avatar, found by
            // the name of IconAvatar[0].
            for (int i = 0; i < _icon_Avatarka.Length; i++)
            {
                if (IconAvatar[0].GetComponent<Image>().sprite.name == _icon_Avatarka[i].name)
                {
                    IconAvatar[2].GetComponent<Image>().sprite = _icon_Avatarka[i];
                }
            }
        }
       
    }
    /// <summary>
    /// Applies the value to the global listener and stores it at once, so the next Start restores
    /// it.
    /// </summary>
    public void Sound(float value)
    {
      
        Sound_Value = value;
        AudioListener.volume = Sound_Value;
        PlayerPrefs.SetFloat("_Sound", Sound_Value);
    }
    public void Chenge_languag1()
    {
        // The flag guard means a press while the English state is already showing does nothing, so
        // Chenge_language_button runs only when the state changes.
        if (!Chenge_Lang)
        {
            GetComponent<Case_all>().Audio_Open_Case();

            icon_setting[0].SetActive(true);
            icon_setting[1].SetActive(false);
            GetComponent<languageSysteam>().Chenge_language_button();
            Chenge_Lang = true;
        }


    }
    public void Chenge_languag2()
    {
        if (Chenge_Lang)
        {
            GetComponent<Case_all>().Audio_Open_Case();
            icon_setting[0].SetActive(false);
            icon_setting[1].SetActive(true);
            GetComponent<languageSysteam>().Chenge_language_button();
            Chenge_Lang = false;
        }

    }





    public void OnMouseDown()
    {
        GetComponent<Case_all>().Audio_Open_Case();
        // A zero-direction raycast tests only the collider under the cursor.
        Vector2 mousPos2D = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
        RaycastHit2D hit = Physics2D.Raycast(mousPos2D, Vector2.zero);


        if (hit.collider != null)
        {


            for (int i = 0; i < Icon_profile.Length; i++)
            {
                // The names compared here line up because Avatarka renamed each profile sprite to
                // its object's name.
                if (hit.collider.GetComponent<Image>().sprite.name == Icon_profile[i].name)
                {
                    if (i == 12 || i == 19 || i == 22)
                    {
                        _Border[0].SetActive(false);
                        _Border[1].SetActive(false);
                    }
                    else
                    {
                        _Border[0].SetActive(true);
                        _Border[1].SetActive(true);
                    }
                    // The saved index changes on click, before Save_Avatar; Save_Avatar only
                    // updates the other two images.
                    GetComponent<Case_all>().Indavatar_save = i;
                    IconAvatar[2].GetComponent<Image>().sprite = _icon_Avatarka[i];


                }
            }


        }
    }
    public void Save_Avatar()
    {
        GetComponent<Case_all>().Audio_Open_Case();

        IconAvatar[0].GetComponent<Image>().sprite = _icon_Avatarka[GetComponent<Case_all>().Indavatar_save];
        IconAvatar[1].GetComponent<Image>().sprite = _icon_Avatarka[GetComponent<Case_all>().Indavatar_save];
        IconAvatar[2].GetComponent<Image>().sprite = _icon_Avatarka[GetComponent<Case_all>().Indavatar_save];

        Panel_Icon[0].SetActive(false);
        Panel_Icon[1].SetActive(false);
    }
}

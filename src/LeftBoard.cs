/*
 * Drives the left-side menu and the player's level bar. Top_button first hides every menu panel,
 * then shows the chosen one and runs the action for that screen. Start and Update track experience
 * from the shared Case_all: when the slider fills, the level rises, the XP needed for the next
 * level is recomputed, and money is awarded for the new level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftBoard : MonoBehaviour
{
    public Case_all case_All;

    public Text[] Button_left;
    public Game game;
    public GameObject[] Button_Top_icon;
    public GameObject[] Button_Top_Panel;
    public GameObject[] Panel_chenge;
    public GameObject[] Game_panel;
    public GameObject Scroll;
    public Image[] icon;
    public Font[] font;
    /// <summary>
    /// XP needed to fill the bar at the current level; only Level_ sets it.
    /// </summary>
    public int levelxp;
    public Slider Slider1;
    public Text leveltext;
    public GameObject pamelLevell;
    /// <summary>
    /// One-shot flag: when it is set, the next Update hides the level-up panel and clears the flag.
    /// </summary>
    public bool panallevel;

    /// <summary>
    /// Level_ runs before the slider is filled so that maxValue matches the saved level before the
    /// saved xpLevel is restored into it.
    /// </summary>
    public void Start()
    {
        Level_();
        Slider1.maxValue = levelxp;
        Slider1.minValue = 0;
        Slider1.value = case_All.xpLevel;
        leveltext.text = case_All.Level.ToString();
    }
    /// <summary>
    /// Resets every left button to font[0] and hides all top icons and panels; Top_button then
    /// marks the chosen entry with font[1].
    /// </summary>
    public void All_Panel_Off()
    {
        foreach (Text button in Button_left)
        {
            button.font = font[0];

        }
        foreach (GameObject pan in Button_Top_icon)
        {
            pan.SetActive(false);
        }
        foreach (GameObject pan in Button_Top_Panel)
        {
            pan.SetActive(false);
        }
    }
    /// <summary>
    /// count indexes Button_left, Button_Top_icon and Button_Top_Panel together, so those arrays
    /// must line up and hold at least count + 1 entries.
    /// </summary>
    public void Top_button(int count)
    {
        GetComponent<Case_all>().Audio_Open_Case();
        All_Panel_Off();
        if (count == 2)
        {
            GetComponent<Game>().offPamel();
            GetComponent<Game>().SelectPanel[2].SetActive(true);
        }
        if (count == 0)
        {
            Scroll.transform.localPosition = new Vector3(0.48499f, -543.0951f, 0);

        }
        if (count == 3)
        {
            // Recomputes the 20%-of-balance promo rewards from the current money before the promo
            // screen appears.
            GetComponent<Proomo_code>().Promo20procent();

        }

        if (count == 4)
        {
            GetComponent<Shop>().Refresh();
        }

        if (count == 6)
        {
            GetComponent<Game>().offPamel();
            Button_left[count].font = font[1];
            Button_Top_icon[count].SetActive(true);
            Button_Top_Panel[count].SetActive(true);

            GetComponent<TOP>().Top_Button();
        }
        // Entry 8 opens Button_Top_Panel[9], not [8], so that array needs at least ten elements.
        if (count == 8)
        {
            Button_left[8].font = font[1];
            Button_Top_icon[8].SetActive(true);
            Button_Top_Panel[9].SetActive(true);
        }
        else
        {
            Button_left[count].font = font[1];
            Button_Top_icon[count].SetActive(true);
            Button_Top_Panel[count].SetActive(true);
        }


    }
    public void VK_button()
    {
        GetComponent<Case_all>().Audio_Open_Case();
        Application.OpenURL("https://vk.com/lorvetor");

    }
    /// <summary>
    /// Checks for a level-up every frame. The test is exact equality, so the level only rises when
    /// the slider value reaches maxValue exactly.
    /// </summary>
    public void Update()
    {
        if (Slider1.maxValue == Slider1.value)
        {
            // Order matters: the level is raised first so that both Level_ and level_Price use the
            // new level. Example: level 40 becomes 41, levelxp becomes 300, and 500 money is
            // added.
            case_All.Level++;
            Level_();
            level_Price(case_All.Level);
            Debug.Log("Ffffffasa");
            pamelLevell.SetActive(true);
            Slider1.value = 0;
            case_All.xpLevel = 0;
            leveltext.text = case_All.Level.ToString();

        }
        if (panallevel)
        {
            pamelLevell.SetActive(false);
            panallevel = false;
        }
    }
    /// <summary>
    /// Adds a money reward based on the band the new level falls in. Levels below 0 or above 250
    /// add nothing.
    /// </summary>
    public void level_Price(int level)
    {
        if (level >= 0 && level <= 40)
        {
            case_All.money += 100;
        }
        if (level >= 41 && level <= 80)
        {
            case_All.money += 500;

        }
        if (level >= 81 && level <= 90)
        {
            case_All.money += 1000;

        }
        if (level >= 91 && level <= 130)
        {
            case_All.money += 1500;

        }
        if (level >= 131 && level <= 170)
        {
            case_All.money += 2000;

        }
        if (level >= 171 && level <= 250)
        {
            case_All.money += 2500;

        }


    }
    /// <summary>
    /// Sets the XP needed per level band (200 up to 300, 400, 500, 600, 700) and copies it into the
    /// slider max. Above level 250 no branch matches, so the previous levelxp is kept.
    /// </summary>
    public void Level_()
    {
        if (case_All.Level >= 0 && case_All.Level <= 40)
        {
            levelxp = 200;
            Slider1.maxValue = levelxp;
        }
        if (case_All.Level >= 41 && case_All.Level <= 80)
        {
            levelxp = 300;
            Slider1.maxValue = levelxp;

        }
        if (case_All.Level >= 81 && case_All.Level <= 90)
        {
            levelxp = 400;
            Slider1.maxValue = levelxp;

        }
        if (case_All.Level >= 91 && case_All.Level <= 130)
        {
            levelxp = 500;
            Slider1.maxValue = levelxp;

        }
        if (case_All.Level >= 131 && case_All.Level <= 170)
        {
            levelxp = 600;
            Slider1.maxValue = levelxp;

        }
        if (case_All.Level >= 171 && case_All.Level <= 250)
        {
            levelxp = 700;
            Slider1.maxValue = levelxp;

        }


    }
}
[System.Serializable]
public class Prefab_Invent
{
    public Sprite[] Case_Invent;
    public string[] Case_Cost;
}

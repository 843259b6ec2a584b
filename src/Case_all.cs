/*
 * Runs a case-opening game screen. It keeps the money, level, counters and an inventory of won
 * items, and restores and saves them as JSON in five PlayerPrefs entries. Selecting a case fills
 * its preview and prices. Opening a case charges its cost and fills a 40-slot strip with weighted
 * random items. Each frame, Update either lets Case_open slow the strip to a stop and read the
 * item under a fixed ray, or the instant path takes a slot directly. The player then keeps the
 * item, which adds two views to parallel lists, or sells it for money. Update also runs minute
 * timers for the rating and donation prompts and counts openings toward interstitial ads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Case_all : MonoBehaviour
{
    /// <summary>
    /// Save blocks restored in Awake and written back in OnApplicationPause. sv holds money,
    /// nickname, counters and inventory, sv2 the daily instant-open count, sv3 the minute timers,
    /// and sv4 the prompt flags and level.
    /// </summary>
    public Save sv;
    public Save sv2;
    public Save sv3;
    public Save sv4;
    public Save1 sv1;
    /// <summary>
    /// Minute counters advanced by Update once per 60 accumulated seconds. The Google and Donat
    /// counters drive the prompt panels and are zeroed by the panel buttons.
    /// </summary>
    public int day;
    public int timer1_minute;
    public int timer_minute_Google;
    public int timer_minute_Donat;
    public int randWeapon;
    /// <summary>
    /// Openings since the last ad. The free-case counter grows only for case 15, and the ads
    /// counter for every opening.
    /// </summary>
    public int proverka_Ads;
    public int proverka_Ads_free;
    public int Indavatar_save;

    /// <summary>
    /// Index of the case on screen, set by Case_Select. It indexes Case_Invent_All and
    /// _Case_Selected_Cost.
    /// </summary>
    public int Nomer_Case;

    public LeftBoard leftBoard;
    public GameObject Scrool_Board;
    public GameObject[] Shopbuton;
    public GameObject Back_open;
    public GameObject _Case_Selected;
    public GameObject _case_Selected_Icon;
    public GameObject Panel_Selected;
    public GameObject Panel_Selected_cs_go;
    public GameObject Panel_Case;
    public GameObject Panel_Caution;
    public GameObject[] _Case_Invent;
    public GameObject[] _Case_Invent_Icon;
    public GameObject[] _Case_Ruletka;
    public GameObject[] _Case_Ruletka_Icon;
    public GameObject[] _Case_Selected_Icon;
    public GameObject[] _Prefab_invent;
    public GameObject[] _Prefab_invent_Quadcopters;
    public GameObject Invent_panel;
    public GameObject Select_item;
    public GameObject[] Scrool_Invent;
    public GameObject ScroolPanal;
    public GameObject border;
    public GameObject scroolPanal;
    public GameObject DropPanal;
    public GameObject Panel_GooglPlay;
    public GameObject Panel_Donat;
    public GameObject _Case_Selected_ICON;
    public GameObject _Case_Selected_ICON2;
    public GameObject[] Sell_Panel_Invent;


   
    public int Complited_progress;
    RaycastHit2D raycastHit2D;

    /// <summary>
    /// Instant openings made today. Awake zeroes it on a new day, and Open_Immediately stops at 50.
    /// </summary>
    public int proverla_Immediately;

    /// <summary>
    /// Per-case item tables. Case_Invent holds sprites and Case_Cost holds prices as strings,
    /// matched by index. The same pair of indexes also addresses languageSysteam.lang.Drop_name for
    /// the item's display name.
    /// </summary>
    public Prefab_Invent[] Case_Invent_All;

    /// <summary>
    /// Case and item index of the last dropped item, read by Add_Invent.
    /// </summary>
    public int Nomer_array_invent;
    public int Nomer_array_invent_items;
    public int xpLevel;

    AudioSource _ac;

    public AudioClip open_case_ass;
    public AudioClip[] ass;

    public Image Drop_Invent;
    public Text _Case_Selected_TEXT;
    public Text _Case_Selected_COST;
    public Text[] _Case_Invent_Text;

    public Text Case_obtained_button;
    public Text Money;
    public Text Cost_Item;

    /// <summary>
    /// WasPlayed stops the tick sound from repeating while one strip item stays on the ray.
    /// WasPlayedDrop plays the drop sound once per opening until Add_Invent or Sell_Item clears it.
    /// </summary>
    private bool WasPlayed = false;
    private bool WasPlayedDrop = false;

    /// <summary>
    /// Strip speed, negative while moving. Case_open brings it toward zero by vecocity per second,
    /// so the -7 set by Case_Opened at vecocity 1.0 stops in about 7 seconds.
    /// </summary>
    public static float scrollSpeed = -10f;
    public static float vecocity = 3.1f;

    /// <summary>
    /// True from the moment a case is opened until the drop is kept or sold. While it is set,
    /// Update keeps Case_open running and the menu buttons disabled, and back navigation and
    /// further openings are refused.
    /// </summary>
    public static bool _Case_Opened;
    public bool ptoverka_time;

    public string[] _Case_Selected_Text;
    public string[] _Case_Selected_Cost;
    /// <summary>
    /// Price string of the item last dropped or tapped in the inventory. Sell_Item parses it, so it
    /// must be set before that call.
    /// </summary>
    public string COST;
    public string new_nik;

    /// <summary>
    /// Views of inventory items, index-aligned with _Nomer_array_invent and
    /// _Nomer_array_invent_items. Entry n in every list describes the same item, so all four are
    /// appended together and removed together.
    /// </summary>
    public List<GameObject> _Sell_itens_game = new List<GameObject>();
    public List<GameObject> _Sell_itens_invent = new List<GameObject>();

    private string Index;

    public int Level = 1;
    /// <summary>
    /// Counter slots used in this class: 0 counts openings of case 15, 1 counts all openings, and 4
    /// sums money earned by selling.
    /// </summary>
    public int[] Progress_counter = new int[7];
    public int[] _PromoProverka = new int[69];
    public int[] _ProgressProverka = new int[9];

    public long money = 20;

    /// <summary>
    /// Inventory as index pairs, one case index and one item index per owned item. Only these pairs
    /// are saved, and the views are rebuilt from them in Awake.
    /// </summary>
    public List<int> _Nomer_array_invent = new List<int>();
    public List<int> _Nomer_array_invent_items = new List<int>();

    public static bool _Panel_Caution;

    public float timer;

    public bool Proverka_Google_Play;
    public bool Proverka_Donat;
    public bool Potom_Google_Play;
    public bool Potom_Donat;

    /// <summary>
    /// Date of the last daily reset. It is saved as a long date string, so only the date part
    /// survives the round trip.
    /// </summary>
    public System.DateTime LastdateTime = System.DateTime.Now;
    /// <summary>
    /// Restores each save block only when its entry exists, otherwise the field defaults stay.
    /// Inventory views are rebuilt here, before any Update, so the lists match the saved pairs from
    /// the first frame.
    /// </summary>
    public void Awake()
    {
        if (PlayerPrefs.HasKey("959"))
        {
            sv1 = JsonUtility.FromJson<Save1>(PlayerPrefs.GetString("959"));
            timer = sv1.timer;
        }
        if (PlayerPrefs.HasKey("921"))
        {
            sv3 = JsonUtility.FromJson<Save>(PlayerPrefs.GetString("921"));
            timer1_minute = sv3.timer1_minute;
            timer_minute_Google = sv3.timer_minute_Google;
            timer_minute_Donat = sv3.timer_minute_Donat;
        }
        if (PlayerPrefs.HasKey("915"))
        {
            sv4 = JsonUtility.FromJson<Save>(PlayerPrefs.GetString("915"));
            Proverka_Google_Play = sv4.Proverka_Google_Play;
            Proverka_Donat = sv4.Proverka_Donat;
            Level = sv4.Level;
            xpLevel = sv4.xpLevel;
            leftBoard.Slider1.value = xpLevel;
            leftBoard.leveltext.text = Level.ToString();
        }
        else
        {
            Level = 1; 
        }
        if (PlayerPrefs.HasKey("958"))
        {
            sv = JsonUtility.FromJson<Save>(PlayerPrefs.GetString("958"));
            money = sv.money;
            new_nik = sv.new_nik;

            // Ad counters above their show thresholds are brought back to 0, the same way
            // Proverka_Ads does it.
            if (sv.proverka_Ads_free > 5)
            {
                sv.proverka_Ads_free = 0;
            }

            if (sv.proverka_Ads > 6)
            {
                sv.proverka_Ads = 0;
            }

            proverka_Ads = sv.proverka_Ads;
            proverka_Ads_free = sv.proverka_Ads_free;
            Indavatar_save = sv.Indavatar_save;
            // Copies by the saved array lengths, so a saved array longer than the field array
            // would overrun it.
            for (int i = 0; i < sv._PromoProverka.Length; i++)
            {
                _PromoProverka[i] = sv._PromoProverka[i];
            }
            for (int i = 0; i < sv._ProgressProverka.Length; i++)
            {
                _ProgressProverka[i] = sv._ProgressProverka[i];
            }
            for (int i = 0; i < sv.Progress_counter.Length; i++)
            {
                Progress_counter[i] = sv.Progress_counter[i];
            }
            // For each saved pair, the template prefabs get the item's sprite and price before
            // cloning, so both clones carry them. Saved pair (2, 5) puts
            // Case_Invent_All[2].Case_Invent[5] and its "cost$" text on an inventory view and a
            // select-list view.
            for (int i = 0; i < sv._Nomer_array_invent.Length; i++)
            {
                
                _Prefab_invent[1].GetComponent<Image>().sprite = Case_Invent_All[sv._Nomer_array_invent[i]].Case_Invent[sv._Nomer_array_invent_items[i]];
                _Prefab_invent[4].GetComponent<Image>().sprite = Case_Invent_All[sv._Nomer_array_invent[i]].Case_Invent[sv._Nomer_array_invent_items[i]];
                _Prefab_invent[2].GetComponent<Text>().text = Case_Invent_All[sv._Nomer_array_invent[i]].Case_Cost[sv._Nomer_array_invent_items[i]] + "$";
                _Prefab_invent[5].GetComponent<Text>().text = Case_Invent_All[sv._Nomer_array_invent[i]].Case_Cost[sv._Nomer_array_invent_items[i]] + "$";

                _Nomer_array_invent.Add(sv._Nomer_array_invent[i]);
                _Nomer_array_invent_items.Add(sv._Nomer_array_invent_items[i]);


                // The inventory-panel view and the select-list view are added to their lists in
                // the same step as the index pair, which keeps the four lists aligned.
                GameObject _game = Instantiate(_Prefab_invent[0], new Vector2(0, 0), Quaternion.identity);
                _game.transform.SetParent(Invent_panel.transform);
                _game.transform.localScale = new Vector2(1f, 1f);
                _game.name = _Prefab_invent[0].name;
                _game.SetActive(true);
                _Sell_itens_invent.Add(_game);

                GameObject _game2 = Instantiate(_Prefab_invent[3], new Vector2(0, 0), Quaternion.identity);
                _game2.transform.SetParent(Select_item.transform);
                _game2.transform.localScale = new Vector2(1f, 1f);
                _game2.name = _Prefab_invent[3].name;
                _game2.SetActive(true);
                _Sell_itens_game.Add(_game2);

            }
            
           
            GetComponent<Setting>().Chenge_nik[1].text = new_nik;
            GetComponent<Setting>().Chenge_nik[2].text = new_nik;

        }
        if (PlayerPrefs.HasKey("951"))
        {
            sv2 = JsonUtility.FromJson<Save>(PlayerPrefs.GetString("951"));
            proverla_Immediately = sv2.proverla_Immediately;
        }
        if (PlayerPrefs.HasKey("LastDate"))
        {
            LastdateTime = DateTime.Parse(PlayerPrefs.GetString("LastDate"));
            // On the first start of a later day, the instant-open limit is reset and the saved
            // date moves to today.
            if (DateTime.Now.Date > LastdateTime.Date)
            {
                LastdateTime = DateTime.Now;
                PlayerPrefs.SetString("LastDate", LastdateTime.ToLongDateString());
                proverla_Immediately = 0;
            }
        }
    }
     
   
    /// <summary>
    /// Shared click sound used by nearly every button handler.
    /// </summary>
    public void Audio_Open_Case()
    {
        _ac.PlayOneShot(open_case_ass);
    }
    public void Audio_Case_Open_button()
    {
        _ac.PlayOneShot(ass[1]);
    }
    /// <summary>
    /// The AudioSource is fetched here, so sounds played before Start runs would find it unset.
    /// </summary>
    public void Start()
    {
        _ac = gameObject.GetComponent<AudioSource>();
    }

    /// <summary>
    /// Fills the case preview for case i. The cost string is parsed and grouped in Russian format,
    /// so "15000" shows as "15 000$". Case 15 gets an empty price.
    /// </summary>
    public void Case_Selected(int i)
    {
        GetComponent<SptitePacker>().Case_sprite(i);

        _Case_Selected_TEXT.text = _Case_Selected_Text[i];
        int s = int.Parse(_Case_Selected_Cost[i]);
        _Case_Selected_COST.text = s.ToString("N0", CultureInfo.GetCultureInfo("ru-RU")) + "$";

        if (i == 15)
        {
            _Case_Selected_COST.text = null;
        }
    }

    /// <summary>
    /// Runs every frame while a case is open. It slows the strip and casts a ray straight up from
    /// (0, -1) to find the strip item under that fixed line. While moving, it plays a tick when a
    /// new item reaches the line. Once stopped, it shows the drop panel with that item.
    /// </summary>
    public void Case_open()
    {
        scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0, vecocity * Time.deltaTime);
        RaycastHit2D hit2d = Physics2D.Raycast(Vector2.down, Vector2.up);
        if (hit2d.collider != null)
        {
            if (scrollSpeed == 0)
            {
                if (!WasPlayedDrop)
                {
                    _ac.PlayOneShot(ass[2]);
                    WasPlayedDrop = true;
                }
                DropPanal.SetActive(true);
                Scrool_Invent[0].SetActive(false);
                Scrool_Invent[1].SetActive(false);
                _Case_Selected_ICON.SetActive(false); 
                // The item's sprite is read from the hit object's child of the same name.
                Drop_Invent.sprite = hit2d.collider.GetComponent<Image>().transform.Find(hit2d.collider.name).GetComponent<Image>().sprite;
                // Finds the item by comparing sprite names across every case, so the last table
                // entry with that name decides the drop's name, price and indexes. This runs every
                // frame after the stop, but the result is the same each time.
                for (int i = 0; i < Case_Invent_All.Length; i++)
                {
                    for (int x = 0; x < Case_Invent_All[i].Case_Invent.Length; x++)
                    {
                        if (Case_Invent_All[i].Case_Invent[x].name == hit2d.collider.GetComponent<Image>().transform.Find(hit2d.collider.name).GetComponent<Image>().sprite.name)
                        {
                            Case_obtained_button.text = languageSysteam.lang.Drop_name[i].Case_items_name[x];
                            COST = Case_Invent_All[i].Case_Cost[x];
                            Nomer_array_invent = i;
                            Nomer_array_invent_items = x;
                            int l = int.Parse(COST);
                            Cost_Item.text = l.ToString("N0", CultureInfo.GetCultureInfo("ru-RU")) + "$";
                        }
                    }
                }

            }
            else
            {
                if (!WasPlayed)
                {
                    _ac.PlayOneShot(ass[0]);
                    Index = hit2d.collider.gameObject.name;
                    WasPlayed = true;
                }
            }
            // When a different item reaches the ray, WasPlayed is cleared so the next frame ticks
            // for it.
            if (Index != hit2d.collider.gameObject.name)
            {
                WasPlayed = false;
            }
        }
        else
        {
            // Stopped with no item on the ray: speed is set to -0.25 and decays to zero again over
            // the next frames, so the stop check repeats.
            if (scrollSpeed == 0 && hit2d.collider == null)
            {
                scrollSpeed = -0.25f;
            }
        }
    }

    /// <summary>
    /// Called every frame from Update. It does nothing once an Advertising key exists in
    /// PlayerPrefs. An ad is shown when a counter sits exactly on its threshold and an ad is ready,
    /// and that counter is zeroed. If no ad is ready, the counter waits there, and one more opening
    /// pushes it past the threshold and it is zeroed without an ad.
    /// </summary>
    public void Proverka_Ads()
    {
        if (!PlayerPrefs.HasKey("Advertising"))
        {
            if (Advertisement.isSupported)
            {
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }

            if (Advertisement.IsReady() && proverka_Ads_free == 5)
            {
                Advertisement.Show();
                proverka_Ads_free = 0;
            }
            if (Advertisement.IsReady() && proverka_Ads == 6)
            {
                Advertisement.Show();
                proverka_Ads = 0;
            }
            if (proverka_Ads_free > 5)
            {
                proverka_Ads_free = 0;
            }
            if (proverka_Ads > 6)
            {
                proverka_Ads = 0;
            }
        }
    }

    /// <summary>
    /// Rating choice: opens the store page and sets Proverka_Google_Play, which sv4 saves, so the
    /// rating prompt does not return.
    /// </summary>
    public void Ozenka()
    {
        GetComponent<Case_all>().Audio_Open_Case();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.LorveTor.CaseSimulatorRealThings2");
        Proverka_Google_Play = true;
        Panel_GooglPlay.SetActive(false);
        timer_minute_Google = 0;
    }
    /// <summary>
    /// Later choice: hides the rating prompt and restarts its minute count. Potom_Google_Play is
    /// not saved, so after a restart the 100-openings rule applies again.
    /// </summary>
    public void Potom()
    {
        GetComponent<Case_all>().Audio_Open_Case();
        Panel_GooglPlay.SetActive(false);
        timer_minute_Google = 0;
        Potom_Google_Play = true;
    }
    /// <summary>
    /// Declines donations. Proverka_Donat is saved in sv4 and stops both donation triggers for
    /// good.
    /// </summary>
    public void No_thanks()
    {
        GetComponent<Case_all>().Audio_Open_Case();
        timer_minute_Donat = 0;
        Proverka_Donat = true;
        Panel_Donat.SetActive(false);
    }
    /// <summary>
    /// Postpones donations: restarts the 20-minute count and silences the money trigger for this
    /// run only.
    /// </summary>
    public void Potom_maiby()
    {
        GetComponent<Case_all>().Audio_Open_Case();
        timer_minute_Donat = 0;
        Panel_Donat.SetActive(false);
        Potom_Donat = true;
    }

    public void Update()
    {
        
        // Whole minutes are counted by resetting to zero, so any overshoot past 60 seconds is
        // dropped. A frame that ends at 60.03 s adds one minute and restarts from 0.
        timer += Time.deltaTime;
        if (timer/60 >= 1)
        {
            timer1_minute++;
            timer_minute_Google++;
            timer_minute_Donat++;
            timer = 0;
        }

        // The rating prompt appears after 12 minutes of play or 100 openings, until the player
        // chooses to rate. Potom restarts the 12-minute wait, and for this run the openings no
        // longer bring it back.
        if (timer_minute_Google >= 12 && !Proverka_Google_Play && !Panel_GooglPlay.activeSelf)
        {
            Panel_GooglPlay.SetActive(true);
        }
        // The donation panel is re-activated every frame while the condition holds, until
        // No_thanks sets Proverka_Donat. Potom_maiby restarts the 20-minute wait, and for this run
        // holding 1,000,000 or more no longer brings it back.
        if (timer_minute_Donat >= 20 && !Proverka_Donat)
        {
            Panel_Donat.SetActive(true);
        }
        if (money >= 1000000 && !Proverka_Donat && !Potom_Donat)
        {
            Panel_Donat.SetActive(true);
        }
        if (Progress_counter[1] >= 100 && !Proverka_Google_Play && !Potom_Google_Play && !Panel_GooglPlay.activeSelf)
        {
            Panel_GooglPlay.SetActive(true);

        }
        Proverka_Ads();
        Money_Broke();

        // The back key does the same as Back_ToMeny. It leaves the case screen only when no
        // opening is running, and it closes the inventory sell panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (!_Case_Opened && Panel_Case.activeSelf)
            {
                // An active top icon 8 marks the second selection menu, so back returns there.
                // Otherwise it returns to the first menu.
                if (GetComponent<LeftBoard>().Button_Top_icon[8].activeSelf)
                {
                    Audio_Open_Case();
                    GetComponent<LeftBoard>().Button_Top_icon[8].SetActive(true);
                    Panel_Case.SetActive(false);
                    Panel_Selected_cs_go.SetActive(true);
                }
                else
                {
                    Audio_Open_Case();
                    GetComponent<LeftBoard>().Button_Top_icon[0].SetActive(true);
                    Panel_Case.SetActive(false);
                    Panel_Selected.SetActive(true);
                }
            }
            if (Sell_Panel_Invent[0].activeSelf)
            {
                Audio_Open_Case();
                Sell_Panel_Invent[2].GetComponent<RectMask2D>().enabled = false;
                Sell_Panel_Invent[2].GetComponent<Image>().enabled = false;
                Sell_Panel_Invent[0].SetActive(false);
            }
        }

         
        // During an opening, the shop and left-menu buttons are disabled and tinted grey each
        // frame. Add_Invent or Sell_Item enables them and restores white.
        if (_Case_Opened)
        {
            Case_open();
            Shopbuton[0].GetComponent<Button>().enabled = false;
            Shopbuton[1].GetComponent<Button>().enabled = false;
            for (int i = 0; i < leftBoard.Button_left.Length; i++)
            {
                leftBoard.Button_left[i].GetComponent<Button>().enabled = false;
                // On the second menu, every button except index 8 is greyed. Otherwise all buttons
                // from index 1 are greyed, and button 0 keeps its color.
                if (GetComponent<LeftBoard>().Button_Top_icon[8].activeSelf)
                {

                    if (i != 8)
                    {
                        leftBoard.Button_left[i].color = new Color(0.62352943f, 0.62352943f, 0.62352943f);
                    }
                }
                else if (i >= 1)
                {
                    leftBoard.Button_left[i].color = new Color(0.62352943f, 0.62352943f, 0.62352943f);
                }
                
            }
        }
    }

    /// <summary>
    /// Button version of the back-key handling in Update, with the same two steps.
    /// </summary>
    public void Back_ToMeny()
    {
        if (!_Case_Opened && Panel_Case.activeSelf)
        {
            if (GetComponent<LeftBoard>().Button_Top_icon[8].activeSelf)
            {
                Audio_Open_Case();
                GetComponent<LeftBoard>().Button_Top_icon[8].SetActive(true);
                Panel_Case.SetActive(false);
                Panel_Selected_cs_go.SetActive(true);
            }
            else
            {
                Audio_Open_Case();
                GetComponent<LeftBoard>().Button_Top_icon[0].SetActive(true);
                Panel_Case.SetActive(false);
                Panel_Selected.SetActive(true);
            }
        }
        if (Sell_Panel_Invent[0].activeSelf)
        {
            Audio_Open_Case();
            Sell_Panel_Invent[2].GetComponent<RectMask2D>().enabled = false;
            Sell_Panel_Invent[2].GetComponent<Image>().enabled = false;
            Sell_Panel_Invent[0].SetActive(false);
        }
    }

    /// <summary>
    /// Keeps the dropped item. It closes the opening, puts the case preview and menu back, and
    /// moves the strip back to its start position. It then appends the item's index pair and two
    /// new views, the same way Awake does for saved items. It relies on Nomer_array_invent and
    /// Nomer_array_invent_items set by Case_open or Open_Immediately.
    /// </summary>
    public void Add_Invent()
    {
        Audio_Open_Case();
        _Case_Opened = false;
        WasPlayedDrop = false;
        _Case_Selected.SetActive(true);
        _Case_Selected_ICON.SetActive(true);
        // The second case icon shows for case numbers up to 10 and for 26. Case_Select and
        // Sell_Item use the same rule.
        if (Nomer_Case <= 10 || Nomer_Case == 26)
        {
            if (Nomer_Case != 15)
            {
                _Case_Selected_ICON2.SetActive(true);
            }
            else
            {
                _Case_Selected_ICON2.SetActive(false);
            }
        }
        else
        {
            _Case_Selected_ICON2.SetActive(false);
        }

        _case_Selected_Icon.SetActive(true);
        DropPanal.SetActive(false);
        Back_open.SetActive(true);
        for (int i = 0; i < leftBoard.Button_left.Length; i++)
        {
            leftBoard.Button_left[i].GetComponent<Button>().enabled = true;
            leftBoard.Button_left[i].color = new Color(1f, 1f, 1f);
        }
        Shopbuton[0].GetComponent<Button>().enabled = true;
        Shopbuton[1].GetComponent<Button>().enabled = true;
        Scrool_Invent[0].SetActive(true);
        Scrool_Invent[1].SetActive(true);
        // Fixed start position of the strip, restored before the next opening.
        scroolPanal.transform.localPosition = new Vector3(3248f, -4.989992f, 0f);
        ScroolPanal.SetActive(false);
        border.SetActive(false);
        Scrool_Board.SetActive(false);
        scrollSpeed = 0;
        _Nomer_array_invent.Add(Nomer_array_invent);
        _Nomer_array_invent_items.Add(Nomer_array_invent_items);
        _Prefab_invent[1].GetComponent<Image>().sprite = Case_Invent_All[Nomer_array_invent].Case_Invent[Nomer_array_invent_items];
        _Prefab_invent[4].GetComponent<Image>().sprite = Case_Invent_All[Nomer_array_invent].Case_Invent[Nomer_array_invent_items];
        _Prefab_invent[2].GetComponent<Text>().text = Case_Invent_All[Nomer_array_invent].Case_Cost[Nomer_array_invent_items] + "$";
        _Prefab_invent[5].GetComponent<Text>().text = Case_Invent_All[Nomer_array_invent].Case_Cost[Nomer_array_invent_items] + "$";


        GameObject _game = Instantiate(_Prefab_invent[0], new Vector2(0, 0), Quaternion.identity);
        _game.transform.SetParent(Invent_panel.transform);
        _game.transform.localScale = new Vector2(1f, 1f);
        _game.name = _Prefab_invent[0].name;
        _game.SetActive(true);
        _Sell_itens_invent.Add(_game);


        GameObject _game2 = Instantiate(_Prefab_invent[3], new Vector2(0, 0), Quaternion.identity);
        _game2.transform.SetParent(Select_item.transform);
        _game2.transform.localScale = new Vector2(1f, 1f);
        _game2.name = _Prefab_invent[3].name;
        _game2.SetActive(true);
        _Sell_itens_game.Add(_game2);
    }
    /// <summary>
    /// Sells the dropped item instead of keeping it. COST is added to money and to the sales
    /// counter. The same screen reset as Add_Invent follows, and both leaderboards are refreshed.
    /// </summary>
    public void Sell_Item()
    {
        Audio_Open_Case();
        _Case_Opened = false;
        WasPlayedDrop = false;
        // int.Parse throws on a COST that is not an integer string, and the reset below would then
        // not run.
        money += int.Parse(COST);
        Progress_counter[4] += int.Parse(COST);
        _Case_Selected.SetActive(true);
        _Case_Selected_ICON.SetActive(true);
        if (Nomer_Case <= 10 || Nomer_Case == 26)
        {
            if (Nomer_Case != 15)
            {
                _Case_Selected_ICON2.SetActive(true);
            }
            else
            {
                _Case_Selected_ICON2.SetActive(false);
            }
        }
        else
        {
            _Case_Selected_ICON2.SetActive(false);
        }
        _case_Selected_Icon.SetActive(true);
        DropPanal.SetActive(false);
        Back_open.SetActive(true);
        for (int i = 0; i < leftBoard.Button_left.Length; i++)
        {
            leftBoard.Button_left[i].GetComponent<Button>().enabled = true;
            leftBoard.Button_left[i].color = new Color(1f, 1f, 1f);
        }
        Shopbuton[0].GetComponent<Button>().enabled = true;
        Shopbuton[1].GetComponent<Button>().enabled = true;
        Scrool_Invent[0].SetActive(true);
        Scrool_Invent[1].SetActive(true);
        scroolPanal.transform.localPosition = new Vector3(3248f, -4.989992f, 0f);
        ScroolPanal.SetActive(false);
        border.SetActive(false);
        Scrool_Board.SetActive(false);
        scrollSpeed = 0;
        GetComponent<TOP>().Ledearboard1();
        GetComponent<TOP>().Ledearboard2();
    }

    /// <summary>
    /// Closes the daily-limit warning and allows going back again.
    /// </summary>
    public void Close_Caution()
    {
        Audio_Open_Case();
        Panel_Caution.SetActive(false);
        _Panel_Caution = false;
        Back_open.SetActive(true);

    }

    /// <summary>
    /// Inventory tap, ignored while change panel 5 is open. It selects the tapped view and fills
    /// the sell panel with the item's picture, name and price.
    /// </summary>
    public void OnMouseDown()
    {
        if (leftBoard.Panel_chenge[5].activeSelf == false)
        {
            Vector2 mousPos2D = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
            // A ray with no direction takes only the collider under the cursor point.
            raycastHit2D = Physics2D.Raycast(mousPos2D, Vector2.zero);
            // The sell panel shows only while a tapped item is selected.
            Sell_Panel_Invent[0].SetActive(raycastHit2D.collider != null);
            if (raycastHit2D.collider != null)
            {
                // Hides the inventory list while the sell panel shows.
                Sell_Panel_Invent[2].SetActive(false);

                for (int i = 0; i < Case_Invent_All.Length; i++)
                {
                    for (int x = 0; x < Case_Invent_All[i].Case_Invent.Length; x++)
                    {
                        // The sprite is read two levels down, from a child named like the tapped
                        // object and then its child of the same name. The item is identified by
                        // that sprite name.
                        if (raycastHit2D.collider.gameObject.GetComponent<Image>().transform.Find(raycastHit2D.collider.name).transform.Find(raycastHit2D.collider.name).GetComponent<Image>().sprite.name == Case_Invent_All[i].Case_Invent[x].name)
                        {
                            Sell_Panel_Invent[1].GetComponent<Image>().sprite = Case_Invent_All[i].Case_Invent[x];
                            Sell_Panel_Invent[3].GetComponent<Text>().text = languageSysteam.lang.Drop_name[i].Case_items_name[x];
                            Case_obtained_button.text = languageSysteam.lang.Drop_name[i].Case_items_name[x];
                            COST = Case_Invent_All[i].Case_Cost[x];
                            int l = int.Parse(COST);
                            Sell_Panel_Invent[4].GetComponent<Text>().text = l.ToString("N0", CultureInfo.GetCultureInfo("ru-RU")) + "$";
                        }
                    }
                }

            }
        }

    }


    /// <summary>
    /// Leaves the sell panel and shows the inventory list again.
    /// </summary>
    public void Back_Invent()
    {
        Sell_Panel_Invent[0].SetActive(false);
        Sell_Panel_Invent[2].SetActive(true);
    }

    /// <summary>
    /// Sells the inventory item selected by the last OnMouseDown. It adds the item's table price to
    /// money and to counter 4, then refreshes both leaderboards.
    /// </summary>
    public void Sell_item_Invent()
    {
        for (int i = 0; i < Case_Invent_All.Length; i++)
        {
            for (int x = 0; x < Case_Invent_All[i].Case_Invent.Length; x++)
            {
                // Relies on raycastHit2D from the last OnMouseDown. The entry whose inventory view
                // was tapped is removed, with its view in the select list.
                if (raycastHit2D.collider.gameObject.GetComponent<Image>().transform.Find(raycastHit2D.collider.name).transform.Find(raycastHit2D.collider.name).GetComponent<Image>().sprite.name == Case_Invent_All[i].Case_Invent[x].name)
                {
                    Audio_Open_Case();
                    // Finds the tapped view's position in the aligned lists and removes that entry
                    // from all four lists, so saving no longer includes it.
                    for (int y = 0; y < _Nomer_array_invent.Count; y++)
                    {
                        
                        if (_Sell_itens_invent[y] == raycastHit2D.collider.gameObject)
                        {
                            Destroy(_Sell_itens_game[y]);
                            _Sell_itens_game.RemoveAt(y);
                            Destroy(_Sell_itens_invent[y]);
                            _Sell_itens_invent.RemoveAt(y);
                            _Nomer_array_invent.RemoveAt(y);
                            _Nomer_array_invent_items.RemoveAt(y);
                            break;
                        }
                    }
                    Sell_Panel_Invent[0].SetActive(false);
                    Sell_Panel_Invent[2].SetActive(true);
                    string Money = Case_Invent_All[i].Case_Cost[x];
                    money += int.Parse(Money);
                    Progress_counter[4] += int.Parse(Money);
                    // Destroys the tapped object, the inventory view already removed above.
                    Destroy(raycastHit2D.collider.gameObject);
                    GetComponent<TOP>().Ledearboard1();
                    GetComponent<TOP>().Ledearboard2();
                }
            }
        }
    }
    /// <summary>
    /// Closes the sell panel and turns off the list's mask and image.
    /// </summary>
    public void Back_item_Invent()
    {
        Audio_Open_Case();
        Sell_Panel_Invent[0].SetActive(false);
        Sell_Panel_Invent[2].GetComponent<RectMask2D>().enabled = false;
        Sell_Panel_Invent[2].GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// Shows money in German grouping, so 1234567 appears as "1.234.567".
    /// </summary>
    public void Money_Broke()
    {
        Money.text = money.ToString("N0", new System.Globalization.CultureInfo("de-DE"));
    }

    /// <summary>
    /// Opens the case screen for case nomer. It fills the preview and the item list, and stores
    /// nomer for the later open and price lookups.
    /// </summary>
    public void Case_Select(int nomer)
    {
        Panel_Caution.SetActive(false);
        if (nomer <= 10 || nomer == 26)
        {
            if (nomer != 15)
            {
                _Case_Selected_ICON2.SetActive(true);
            }
            else
            {
                _Case_Selected_ICON2.SetActive(false);
            }
        }
        else
        {
            _Case_Selected_ICON2.SetActive(false);
        }
        Audio_Open_Case();
        Case_Selected(nomer);
        Case_Invent(nomer);
        Nomer_Case = nomer;
        Panel_Case.SetActive(true);
        Panel_Selected.SetActive(false);
        Panel_Selected_cs_go.SetActive(false);

    }

    /// <summary>
    /// Opens without the spinning strip, for at most 50 instant openings a day. It charges the same
    /// price and grants 3 XP instead of 5. At the limit, it shows the warning and opens nothing.
    /// </summary>
    public void Open_Immediately()
    {
        if (money >= int.Parse(_Case_Selected_Cost[Nomer_Case]))
        {
            // The limit check runs before the open block, and the counter is raised only inside
            // that block. So the 50th call still opens, and the 51st shows the warning.
            if (proverla_Immediately >= 50 && !_Case_Opened)
            {
                Audio_Open_Case();
                Panel_Caution.SetActive(true);
                _Panel_Caution = true;
                Back_open.SetActive(false);
            }
            if (!_Case_Opened && proverla_Immediately < 50)
            {

                proverla_Immediately++;
                proverka_Ads++;
                money -= int.Parse(_Case_Selected_Cost[Nomer_Case]);
                Progress_counter[1]++;
                Back_open.SetActive(false);
                if (Nomer_Case == 15)
                {
                    Progress_counter[0]++;
                    proverka_Ads_free++;
                }
                // XP stops growing from level 250.
                if (Level < 250)
                {
                    xpLevel += 3;
                }
                GetComponent<LeftBoard>().Slider1.value = xpLevel;
                GetComponent<SptitePacker>().Case_Rouletka_Icon();
                // The strip is filled so that a slot can be drawn. The prize is the item in a
                // random slot among the first 20, and then the drop panel is shown at once.
                Roulet_case1();
                _Case_Opened = true;
                int y = UnityEngine.Random.Range(0, 20);
                _ac.PlayOneShot(ass[2]);
                for (int i = 0; i < Case_Invent_All.Length; i++)
                {
                    for (int x = 0; x < Case_Invent_All[i].Case_Invent.Length; x++)
                    {
                        if (Case_Invent_All[i].Case_Invent[x].name == _Case_Ruletka[y].GetComponent<Image>().sprite.name)
                        {
                            Case_obtained_button.text = languageSysteam.lang.Drop_name[i].Case_items_name[x];
                            COST = Case_Invent_All[i].Case_Cost[x];
                            Nomer_array_invent = i;
                            Nomer_array_invent_items = x;
                            int l = int.Parse(COST);
                            Cost_Item.text = l.ToString("N0", CultureInfo.GetCultureInfo("ru-RU")) + "$";
                            DropPanal.SetActive(true);
                            Drop_Invent.sprite = _Case_Ruletka[y].GetComponent<Image>().sprite;

                            Scrool_Invent[0].SetActive(false);
                            Scrool_Invent[1].SetActive(false);
                            _Case_Selected_ICON.SetActive(false);
                            _Case_Selected_ICON2.SetActive(false);

                        }
                    }
                }
            }

        }

    }

    /// <summary>
    /// Starts an animated opening. It charges the case price, raises the counters, grants 5 XP
    /// below level 250 and fills the strip. It sets a start speed of -7 and a random slowdown
    /// between 0.9 and 1.1 per second. Setting _Case_Opened hands control to Case_open in Update.
    /// </summary>
    public void Case_Opened()
    {
        // An opening needs money at least equal to the case price. Otherwise nothing happens.
        if (money >= int.Parse(_Case_Selected_Cost[Nomer_Case]))
        {
            if (!_Case_Opened)
            {

                Back_open.SetActive(false);
                proverka_Ads++;
                Audio_Case_Open_button();
                money -= int.Parse(_Case_Selected_Cost[Nomer_Case]);
                Progress_counter[1]++;
                if (Nomer_Case == 15)
                {
                    Progress_counter[0]++;
                    proverka_Ads_free++;
                }
                if (Level < 250)
                {
                    xpLevel += 5;
                }
                GetComponent<LeftBoard>().Slider1.value = xpLevel;
                GetComponent<LeftBoard>().Slider1.value = xpLevel;
                GetComponent<SptitePacker>().Case_Rouletka_Icon();
                vecocity = UnityEngine.Random.Range(0.9f, 1.1f);
                Roulet_case1();
                scrollSpeed = -7;
                _Case_Selected.SetActive(false);
                _case_Selected_Icon.SetActive(false);
                _Case_Opened = true;
                ScroolPanal.SetActive(true);
                Scrool_Board.SetActive(true);
                border.SetActive(true);
                GetComponent<TOP>().Ledearboard1();
                GetComponent<TOP>().Ledearboard2();
            }
        }
    }

    /// <summary>
    /// Fills the 40 strip slots for the current case. Each slot draws a tier, then a random item
    /// index inside that tier's range.
    /// </summary>
    public void Roulet_case1()
    {
        // Tier bounds are upper-exclusive indexes into Case_Invent_All[Nomer_Case].Case_Invent.
        // With the default set, tier one picks 0..5, tier two 6..9, tier three 10..12 and tier
        // four 13..14. The case's Case_Invent must hold at least Tier4_end sprites (15 by default,
        // 12 for case 3, 14 for cases 4 and 9), or the lookup goes out of range.
        int Tier1_end;
        int Tier2_end;
        int Tier3_end;
        int Tier4_end;
        if (Nomer_Case == 3)
        {
            Tier1_end = 4;
            Tier2_end = 7;
            Tier3_end = 10;
            Tier4_end = 12;
        }
        else if (Nomer_Case == 4 || Nomer_Case == 9)
        {
            Tier1_end = 5;
            Tier2_end = 9;
            Tier3_end = 12;
            Tier4_end = 14;
        }
        else
        {
            Tier1_end = 6;
            Tier2_end = 10;
            Tier3_end = 13;
            Tier4_end = 15;
        }
        for (int i = 0; i < 40; i++)
        {
            // Range(0, 1000) yields 0..999, so the tiers get 451, 350, 115 and 84 of the 1000
            // values: about 45.1%, 35%, 11.5% and 8.4%. A draw of 900 falls in tier three and
            // picks index 10, 11 or 12 by default.
            int count_sandom = UnityEngine.Random.Range(0, 1000);

            if (count_sandom <= 450)
            {
                randWeapon = UnityEngine.Random.Range(0, Tier1_end);
            }
            else if (count_sandom > 450 && count_sandom <= 800)
            {
                randWeapon = UnityEngine.Random.Range(Tier1_end, Tier2_end);
            }
            else if (count_sandom > 800 && count_sandom <= 915)
            {
                randWeapon = UnityEngine.Random.Range(Tier2_end, Tier3_end);
            }
            else if (count_sandom > 915 && count_sandom <= 1000)
            {
                randWeapon = UnityEngine.Random.Range(Tier3_end, Tier4_end);
            }
            // GetSprite returns a new copy on each call, so the slot's copy from the last opening is
            // destroyed first.
            Destroy(_Case_Ruletka[i].GetComponent<Image>().sprite);
            _Case_Ruletka[i].GetComponent<Image>().sprite = GetComponent<SptitePacker>().m_atlas[SptitePacker.Nomer_atlas].GetSprite(Case_Invent_All[Nomer_Case].Case_Invent[randWeapon].name);
            // The slot's sprite takes the table entry's name, so later name lookups against
            // Case_Invent find this item.
            _Case_Ruletka[i].GetComponent<Image>().sprite.name = Case_Invent_All[Nomer_Case].Case_Invent[randWeapon].name;
        }
    }

    /// <summary>
    /// Back button on the case screen. It returns to whichever selection menu is current, but only
    /// while no opening is running.
    /// </summary>
    public void Case_Select_Back()
    {
        if (!_Case_Opened)
        {
            if (GetComponent<LeftBoard>().Button_Top_icon[8].activeSelf)
            {
                Audio_Open_Case();
                GetComponent<LeftBoard>().Button_Top_icon[8].SetActive(true);
                Panel_Case.SetActive(false);
                Panel_Selected_cs_go.SetActive(true);
            }
            else
            {
                Audio_Open_Case();
                GetComponent<LeftBoard>().Button_Top_icon[0].SetActive(true);
                Panel_Case.SetActive(false);
                Panel_Selected.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Lists the items of case a. Every icon is hidden first, then one icon and grouped price is
    /// shown for each entry in the case's Case_Cost. The sprites are set through SptitePacker with
    /// the same count. Case 3 gets its own list position.
    /// </summary>
    public void Case_Invent(int a)
    {
        if (a == 3)
        {
            Scrool_Invent[0].transform.localPosition = new Vector3(-9.7f, -68.78311f, 0);
        }
        else
        {
            Scrool_Invent[0].transform.localPosition = new Vector3(2.2192f, -218.542f, 0);
        }

        foreach (GameObject i in _Case_Invent_Icon)
        {
            i.SetActive(false);
        }
        int j = Case_Invent_All[a].Case_Cost.Length;
        for (int i = 0; i < j; i++)
        {
            _Case_Invent_Icon[i].SetActive(true);
            int l = int.Parse(Case_Invent_All[a].Case_Cost[i]);
            _Case_Invent_Text[i].text = l.ToString("N0", CultureInfo.GetCultureInfo("ru-RU")) + "$";
        }
        GetComponent<SptitePacker>().Case_Invent_sprite(a, j);

    }
    /// <summary>
    /// Saves on every pause and resume, whatever the pause value. The inventory lists and counter
    /// arrays are copied into new arrays sized to match, so removed items leave nothing behind.
    /// Then all five blocks and the date are written as JSON.
    /// </summary>
    public void OnApplicationPause(bool pause)
    {
        sv._Nomer_array_invent = new int[_Nomer_array_invent.Count];
        sv._Nomer_array_invent_items = new int[_Nomer_array_invent_items.Count];
        sv._PromoProverka = new int[_PromoProverka.Length];
        sv._ProgressProverka = new int[_ProgressProverka.Length];
        sv.Progress_counter = new int[Progress_counter.Length];
        sv.money = money;
        sv2.proverla_Immediately = proverla_Immediately;
        sv.proverka_Ads = proverka_Ads;
        sv.proverka_Ads_free = proverka_Ads_free;
        sv.new_nik = new_nik;
        sv.Indavatar_save = Indavatar_save;
        for (int i = 0; i < _Nomer_array_invent.Count; i++)
        {
            sv._Nomer_array_invent[i] = _Nomer_array_invent[i];
        }
        for (int i = 0; i < _Nomer_array_invent_items.Count; i++)
        {
            sv._Nomer_array_invent_items[i] = _Nomer_array_invent_items[i];
        }
        for (int i = 0; i < _PromoProverka.Length; i++)
        {
            sv._PromoProverka[i] = _PromoProverka[i];
        }
        for (int i = 0; i < _ProgressProverka.Length; i++)
        {
            sv._ProgressProverka[i] = _ProgressProverka[i];
        }
        for (int i = 0; i < Progress_counter.Length; i++)
        {
            sv.Progress_counter[i] = Progress_counter[i];
        }
        sv3.timer1_minute = timer1_minute;
        sv3.timer_minute_Google = timer_minute_Google;
        sv3.timer_minute_Donat = timer_minute_Donat;
        sv4.Proverka_Google_Play = Proverka_Google_Play;
        sv4.Proverka_Donat = Proverka_Donat;
        sv4.Level = Level;
        sv4.xpLevel = xpLevel;
        // The saved date is read back by DateTime.Parse in Awake to decide the daily reset.
        PlayerPrefs.SetString("LastDate", LastdateTime.ToLongDateString());
        PlayerPrefs.SetString("958", JsonUtility.ToJson(sv));
        PlayerPrefs.SetString("959", JsonUtility.ToJson(sv1));
        PlayerPrefs.SetString("951", JsonUtility.ToJson(sv2));
        PlayerPrefs.SetString("921", JsonUtility.ToJson(sv3));
        PlayerPrefs.SetString("915", JsonUtility.ToJson(sv4));

    }
}

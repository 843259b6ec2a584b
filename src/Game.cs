/*
 * Runs two mini-games over the inventory and money kept in Case_all: an item upgrade and a
 * colour-bet wheel. For the upgrade, OnMouseDown picks an owned item, Cost_item_Upgrate finds a
 * target priced by the slider's multiplier, and Upgrate_button rolls the outcome. Update then
 * calls Upgrate each frame until the counter ends the spin, and Prici_trade or Lose_upgrate swaps
 * or removes items. For the wheel, Casino_rate, Proverka_input and Casino_color set the stakes
 * shown in Casino_text, and Casino_split starts the spin. Casino_opened slows the spin and hands
 * the landed number to Casino_getz_price, and the static Casino_anim and scrollSpeed are shared
 * with the Casino scripts that move the strip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Game : MonoBehaviour
{
    public languageSysteam language;
    public Case_all case_All;
    public TOP TOP;
   


    public Text Procent;


    public Text Procent1;

    public Text Chanse;

    public GameObject[] SelectPanel;

    public GameObject[] Casino_text;

    public GameObject[] select_items;

    public GameObject[] Casino_button;
    public GameObject[] Win_lose;

    public Sprite[] _winLose;

    public Animator Animation11;


    public LeftBoard leftBoard;

    public double money_prise;
    /// <summary>
    /// Price of the item picked for upgrading, parsed from its cost string in OnMouseDown.
    /// </summary>
    private static double cost_items = 0;
    /// <summary>
    /// Payout factor, 100 divided by the chance percent set in Chance; the start value 100 matches
    /// a 1% chance.
    /// </summary>
    private static double _multiplier = 100;

    /// <summary>
    /// Static so the Casino scripts can read it; Casino_split sets it and Casino_getz_price clears
    /// it when the wheel settles.
    /// </summary>
    public static bool Casino_anim = false;
    /// <summary>
    /// Index 1 is true when an upgrade may start and false from the roll until the result has been
    /// applied once. Index 2 records whether Cost_item_Upgrate found a target, and index 3 is true
    /// while the upgrade spin runs.
    /// </summary>
    private bool[] All_bool = new bool[4];
    /// <summary>
    /// Index 0 paces the spin counter, index 1 times how long the result stays shown, and index 2
    /// holds the last slider value.
    /// </summary>
    private static float[] All_float = new float[3];
    /// <summary>
    /// Indices 0 to 2 hold per-colour stakes and index 3 holds the amount in the bet input;
    /// Clear_casi_input zeroes all five.
    /// </summary>
    private static long[] All_color_casino = new long[5];


    public bool test;
       /// <summary>
       /// Once this is set, the next Update re-enables the wheel buttons, hides the result, puts
       /// the strip back at its start position, clears the bets and resets the flag.
       /// </summary>
       public bool casino_anim;



    /// <summary>
    /// 1 for a win and 0 for a loss, decided by Upgrate_button before the spin starts.
    /// </summary>
    public int win_lose;

    /// <summary>
    /// Spin progress counter; Upgrate ends the spin once it reaches 40.
    /// </summary>
    public int count_anim;


    /// <summary>
    /// Strip speed in units per second; negative values move the strip toward negative x, and
    /// Casino_opened slows it to 0.
    /// </summary>
    public static float scrollSpeed = -15f;

    /// <summary>
    /// Deceleration applied to scrollSpeed, in units per second per second.
    /// </summary>
    public static float vecocity = 3.1f;


    /// <summary>
    /// Element 1 holds the multiplier label prefix, so the array needs at least two entries.
    /// </summary>
    public string[] chengelang;

    public void Start()
    {
        // lang_chenge is false when languageSysteam has loaded the Russian file, so the prefix
        // follows the loaded language.
        if (!language.lang_chenge)
        {
            chengelang[1] = "Множитель: ";
            Procent1.text = chengelang[1] + "100x";
        }
        else if (language.lang_chenge)
        {
            chengelang[1] = "Multiplier: ";
            Procent1.text = chengelang[1] + "100x";
        }
    }



    
    private RaycastHit2D raycastHit2D;
    //---------------------Когда кликаем по инвентарю----------------------------------------------------------
    public void OnMouseDown()
    {


        // The click is turned into world space so the 2D raycast can find the element under it.
        Vector2 mousPos2D = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
        // A ray with no direction takes only the collider under the click point.
        raycastHit2D = Physics2D.Raycast(mousPos2D, Vector2.zero);
        if (raycastHit2D.collider != null)
        {
            for (int i = 0; i < case_All.Case_Invent_All.Length; i++)
            {

                for (int j = 0; j < case_All.Case_Invent_All[i].Case_Invent.Length; j++)
                {
                    // The sprite compared sits on the clicked object's child that carries the
                    // collider's own name, and it is matched by name against every catalogue
                    // sprite.
                    Image clicked = raycastHit2D.collider.GetComponent<Image>();
                    Image child = clicked.transform.Find(raycastHit2D.collider.name).GetComponent<Image>();
                    if (child.sprite.name == case_All.Case_Invent_All[i].Case_Invent[j].name)
                    {
                        case_All.Audio_Open_Case();

                        // This runs before cost_items is updated below, so it still sees the
                        // previous price; setting test makes Update recompute with the new price
                        // on the next frame.
                        Cost_item_Upgrate();
 

                        select_items[0].GetComponent<Image>().sprite = case_All.Case_Invent_All[i].Case_Invent[j];
                        select_items[6].GetComponent<Text>().text = case_All.Case_Invent_All[i].Case_Cost[j] + "$";
                        select_items[6].SetActive(true);
                        // Costs are parsed as int, so each cost string must be a whole number.
                        cost_items = int.Parse(case_All.Case_Invent_All[i].Case_Cost[j]);
                        select_items[1].SetActive(false);
                        select_items[0].SetActive(true);
                        test = true;
                        // Marks a pick as ready, which Upgrate_button requires.
                        All_bool[1] = true;
                      
                    }
                }
            }


        }

    }
    //------------------Тут закрываем менюшки кнопок левой колонки-------------
    public void offPamel()
    {
        // Hides every side panel so the caller can then show just one.
        for (int i = 0; i < SelectPanel.Length; i++)
        {
            SelectPanel[i].SetActive(false);
        }
    }

    //------------------------------Закрываем меню выбора для апгрейда---------
    public void Back_select()
    {
        for (int i = 0; i < SelectPanel.Length; i++)
        {
            SelectPanel[i].SetActive(false);
        }
        case_All.Audio_Open_Case();
        // Panel 2 is also where the Escape key in Update returns.
        SelectPanel[2].SetActive(true);
    }

    //--------------------------------------------Апгрейд ------------------
    public void SelectUpgrate()
    {
        // Stops Update from recomputing the target and resets the slots to the empty state, where
        // only placeholders 1 and 3 show.
        test = false;
        foreach (GameObject item in select_items)
        {
            item.SetActive(false);
        }
        select_items[1].SetActive(true);
        select_items[3].SetActive(true);
        offPamel();


        case_All.Audio_Open_Case();
        SelectPanel[0].SetActive(true);
    }

    //-------------------Кейсы----------------

    public void SelectCasino()
    {
        offPamel();
        case_All.Audio_Open_Case();
        SelectPanel[1].SetActive(true);
    }

    //---------------------------В этой функции мы делаем анимацию крутилки всех функций и решаем в ней всщё-------------------
    public void Upgrate()
    {
        // Once the timer passes 0.2 s, count_anim grows on every frame, and on the frame where the
        // timer wraps at 0.4 s it grows twice, so the spin length depends on frame rate. At 60
        // frames per second each cycle adds about 14, and 40 is reached after roughly 1.2 s.
        All_float[0] += Time.deltaTime;

        if (All_float[0]>=0.2f)
        {
            count_anim++;
        }

        if (All_float[0] >= 0.4f)
        {
            All_float[0] = 0;
            count_anim++;
        }

         

        if (count_anim >= 40)
        {
          

                // This branch runs on every frame until the result has shown for one second.
                // Prici_trade and Lose_upgrate act only on the first of those frames because they
                // set All_bool[1].
                if (win_lose == 1)
                {
                    OpenButton();
                    Prici_trade();
                    Win_lose[3].GetComponent<Text>().text = "Win";
                    Win_lose[3].GetComponent<Text>().color = new Color(44f / 255f, 204f / 255f, 114f / 255f);
                    All_float[1] += Time.deltaTime;
                    Animation11.enabled = false;
                    Win_lose[0].GetComponent<Image>().color = new Color(1, 1, 1);
                    Win_lose[1].GetComponent<Image>().color = new Color(1, 1, 1);
                    Win_lose[4].GetComponent<Image>().color = new Color(1, 1, 1);
                    Win_lose[5].GetComponent<Image>().color = new Color(1, 1, 1);
                }
                else
                {
                    OpenButton();
                    Lose_upgrate();
                    Win_lose[3].GetComponent<Text>().text = "Lose";
                    Win_lose[3].GetComponent<Text>().color = new Color(227f / 255, 0, 0);
                    All_float[1] += Time.deltaTime;
                    Animation11.enabled = false;
                    Win_lose[0].GetComponent<Image>().color = new Color(1, 1, 1);
                    Win_lose[1].GetComponent<Image>().color = new Color(1, 1, 1);
                    Win_lose[4].GetComponent<Image>().color = new Color(1, 1, 1);
                    Win_lose[5].GetComponent<Image>().color = new Color(1, 1, 1);
                }
                // After one second the spin state is reset. Clearing All_bool[3] stops Update
                // calling this method, and the slider and item colliders that Upgrate_button
                // disabled work again.
                if (All_float[1] >= 1)
                {
                    All_float[1] = 0;
                    All_float[0] = 0;
                    count_anim = 0;
                    All_bool[3] = false;
                    Win_lose[3].SetActive(false);
                   
                    Win_lose[3].GetComponent<Text>().text = string.Empty;
                    Win_lose[2].GetComponent<Slider>().enabled = true;
                    foreach (GameObject item in case_All._Sell_itens_game)
                    {
                        item.GetComponent<BoxCollider2D>().enabled = true;
                    }
                }
        }
    }


    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape from the upgrade panel or the wheel panel returns to panel 2.
            if (SelectPanel[0].activeSelf == true)
            {
                Back_select();
            }
            if (SelectPanel[1].activeSelf == true)
            {
                Back_select();
            }
        }

        if (Casino_anim)
        {
            Casino_opened();
            // The wheel buttons are disabled again on every frame of the spin.
            for (int i = 0; i < Casino_button.Length; i++)
            {
                Casino_button[i].GetComponent<Button>().enabled = false;
            }

        }
        if (!language.lang_chenge)
        {
            chengelang[1] = "Множитель: ";
        }
        else if (language.lang_chenge)
        {
            chengelang[1] = "Multiplier: ";
        }
        // The multiplier label is rebuilt every frame in the current language, rounded to two
        // decimals.
        Procent1.text = chengelang[1] + Math.Round(_multiplier, 2) + "x";

        if (All_bool[3])
        {

            Upgrate();
        }


        // While an item is picked, the target is recomputed each frame, so slider moves show at
        // once.
        if (test)
        {
            Cost_item_Upgrate();
        }



        if (casino_anim == true)
        {
            for (int i = 0; i < Casino_button.Length; i++)
            {
                Casino_button[i].GetComponent<Button>().enabled = true;
            }
            Casino_text[5].SetActive(false);
            // Puts the strip back at its fixed start position for the next spin.
            Casino_text[4].transform.localPosition = new Vector3(1406.478f, -0.00056195f, 0);
            Clear_casi_input();
            OpenButton();
            casino_anim = false;
        }
    }

    public void Cost_item_Upgrate()
    {
        double max_item_cost;

        // The target window starts at price times multiplier and reaches a quarter of the picked
        // item's own price above that. For example, price 100 at 50% (multiplier 2) accepts items
        // priced 200 to 225. Each match overwrites the shown target, so the last match in
        // catalogue order stays.
        double current_item_cost = cost_items * _multiplier;

        max_item_cost = cost_items * 25 / 100;

        double max_bal = current_item_cost + max_item_cost;
        double min_bal = current_item_cost;


        for (int i = 0; i < case_All.Case_Invent_All.Length; i++)
        {
            for (int j = 0; j < case_All.Case_Invent_All[i].Case_Cost.Length; j++)
            {

                if (double.Parse(case_All.Case_Invent_All[i].Case_Cost[j]) <= max_bal && double.Parse(case_All.Case_Invent_All[i].Case_Cost[j]) >= min_bal)
                {
                    select_items[2].GetComponent<Image>().sprite = case_All.Case_Invent_All[i].Case_Invent[j];
                    select_items[7].GetComponent<Text>().text = case_All.Case_Invent_All[i].Case_Cost[j] + "$";
                    select_items[7].SetActive(true);
                    select_items[2].SetActive(true);
                    select_items[3].SetActive(false);
                    select_items[4].SetActive(false);
                    select_items[5].SetActive(false);
                    All_bool[2] = true;

                }
                else if (i == 17 && j == 14 && All_bool[2])
                {
                    // Group 17, item 14 is treated as the end of the scan; reaching it after a
                    // match only clears the flag for the next call.
                    All_bool[2] = false;
                }
                else if (i == 17 && j == 14 && !All_bool[2] && All_bool[2] == false)
                {
                    // No item fit the window, so the reward is cash: price times multiplier, e.g.
                    // price 100 at 2% (multiplier 50) shows 5000$. Setting the flag here means the
                    // next call clears it again, so this branch redraws on every other call.
                    money_prise = cost_items * _multiplier;
                    select_items[2].SetActive(false);
                    select_items[7].SetActive(false);
                    select_items[3].SetActive(false);
                    select_items[4].SetActive(true);
                    select_items[5].SetActive(true);
                    select_items[5].GetComponent<Text>().text = Math.Round(money_prise, 0) + "$";
                    All_bool[2] = true;
                }
            }
        }




    }



    //--------------------------------------Удаление предмета из инвентаря-------
    public void Delete_item()
    {
        for (int i = 0; i < case_All.Case_Invent_All.Length; i++)
        {
            for (int j = 0; j < case_All.Case_Invent_All[i].Case_Cost.Length; j++)
            {
                // Finds the catalogue slot of the picked sprite, then the first inventory entry
                // with that group and index.
                if (select_items[0].GetComponent<Image>().sprite == case_All.Case_Invent_All[i].Case_Invent[j])
                {
                    for (int k = 0; k < case_All._Nomer_array_invent.Count; k++)
                    {
                        if (case_All._Nomer_array_invent[k] == i && case_All._Nomer_array_invent_items[k] == j)
                        {
                            // The four lists in Case_all are parallel, so the same index is
                            // removed from each to keep them aligned.
                            Destroy(case_All._Sell_itens_game[k]); 
                            case_All._Sell_itens_game.RemoveAt(k);
                            Destroy(case_All._Sell_itens_invent[k]);
                            case_All._Sell_itens_invent.RemoveAt(k);
                            case_All._Nomer_array_invent.RemoveAt(k);
                            case_All._Nomer_array_invent_items.RemoveAt(k);

                            foreach (GameObject item in select_items)
                            {
                                item.SetActive(false);
                            }

                            select_items[1].SetActive(true);
                            select_items[3].SetActive(true);
                            test = false;
                            // break leaves only the inventory loop, so one owned copy is removed
                            // per matching catalogue slot.
                            break;
                        }
                    }
                }

            }
        }
    }

    //------------------Проиграли условие ------------
    public void Lose_upgrate()
    {
        // All_bool[1] is false from the roll until the result is applied, so the item is deleted
        // once even though Upgrate calls this on every frame of the result.
        if (!All_bool[1])
        {

            Delete_item();
           
            
               

            All_bool[1] = true;

           
        }
    }

    //---------------Выиграли условие --------------
    public void Prici_trade()
    {
        if (!All_bool[1])
        {
            // A visible target item means the win is an item. The templates in _Prefab_invent get
            // its sprite and price and are copied into the inventory and select panels, and its
            // indices are recorded so the four lists stay parallel.
            if (select_items[2].activeSelf == true)
            {
                for (int i = 0; i < case_All.Case_Invent_All.Length; i++)
                {
                    for (int j = 0; j < case_All.Case_Invent_All[i].Case_Cost.Length; j++)
                    {
                        if (select_items[2].GetComponent<Image>().sprite == case_All.Case_Invent_All[i].Case_Invent[j])
                        {
                            case_All._Prefab_invent[1].GetComponent<Image>().sprite = case_All.Case_Invent_All[i].Case_Invent[j];
                            case_All._Prefab_invent[4].GetComponent<Image>().sprite = case_All.Case_Invent_All[i].Case_Invent[j];
                            case_All._Prefab_invent[2].GetComponent<Text>().text = case_All.Case_Invent_All[i].Case_Cost[j] + "$";
                            case_All._Prefab_invent[5].GetComponent<Text>().text = case_All.Case_Invent_All[i].Case_Cost[j] + "$";
                            case_All._Nomer_array_invent.Add(i);
                            case_All._Nomer_array_invent_items.Add(j);
                            GameObject obj = Instantiate(case_All._Prefab_invent[0], new Vector2(0, 0), Quaternion.identity);
                            obj.transform.SetParent(case_All.Invent_panel.transform);
                            obj.transform.localScale = new Vector2(1, 1);
                            obj.name = case_All._Prefab_invent[0].name;
                            obj.SetActive(true);
                            case_All._Sell_itens_invent.Add(obj);
                            GameObject obj1 = Instantiate(case_All._Prefab_invent[3], new Vector2(0, 0), Quaternion.identity);
                            obj1.transform.SetParent(case_All.Select_item.transform);
                            obj1.transform.localScale = new Vector2(1, 1);
                            obj1.name = case_All._Prefab_invent[3].name;
                            obj1.SetActive(true);
                            case_All._Sell_itens_game.Add(obj1);
                        }

                        // The wagered item is then removed the same way as in Delete_item.
                        if (select_items[0].GetComponent<Image>().sprite == case_All.Case_Invent_All[i].Case_Invent[j])
                        {
                            for (int k = 0; k < case_All._Nomer_array_invent.Count; k++)
                            {
                                if (case_All._Nomer_array_invent[k] == i && case_All._Nomer_array_invent_items[k] == j)
                                {
                                    Destroy(case_All._Sell_itens_game[k]);
                                    case_All._Sell_itens_game.RemoveAt(k);
                                    Destroy(case_All._Sell_itens_invent[k]);
                                    case_All._Sell_itens_invent.RemoveAt(k);
                                    case_All._Nomer_array_invent.RemoveAt(k);
                                    case_All._Nomer_array_invent_items.RemoveAt(k);
                                    foreach (GameObject item in select_items)
                                    {
                                        item.SetActive(false);
                                    }

                                    select_items[1].SetActive(true);
                                    select_items[3].SetActive(true);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // A visible cash prize means the win is money: the wagered item is deleted and the
            // rounded prize is added to the balance.
            if (select_items[4].activeSelf == true)
            {
                Delete_item();
                double rg = Math.Round(money_prise, 0);

                // The rounded double is turned back into an int by parsing its string.
                case_All.money = case_All.money + int.Parse(rg.ToString());
               
              

            }

           
			
            // Marks the result as applied, so later frames of the result phase skip it.
            All_bool[1] = true;
        }
    }



    //-----------------Функция закрытия кнопок-----
    public void CloseButton()
    {
        for (int i = 0; i < leftBoard.Button_left.Length; i++)
        {
            leftBoard.Button_left[i].GetComponent<Button>().enabled = false;
            // Every left button stops working and turns grey except button 2, which stays white
            // while disabled.
            leftBoard.Button_left[i].color = new Color(159f/255, 159f/255, 159f / 255);
            if (i == 2)
            {
                leftBoard.Button_left[i].color = new Color(1, 1, 1);
            }

        }
        
        case_All.Shopbuton[0].GetComponent<Button>().enabled = false;
        case_All.Shopbuton[1].GetComponent<Button>().enabled = false;
    }

    //-----------------Открыть кнопки---------
    public void OpenButton()
    {
       


        // Undoes CloseButton: every left button and both shop buttons are enabled again, and the
        // left buttons turn white.
        for (int i = 0; i < leftBoard.Button_left.Length; i++)
        {
            leftBoard.Button_left[i].GetComponent<Button>().enabled = true;
            leftBoard.Button_left[i].color = new Color(1, 1, 1);
            

        }
        
        case_All.Shopbuton[0].GetComponent<Button>().enabled = true;
        case_All.Shopbuton[1].GetComponent<Button>().enabled = true;
    }


    //--------------------------------------Кнопка Апгрейда----------------------------
    public void Upgrate_button()
    {
        // An upgrade starts only when no spin is running, an item has been picked and its slot is
        // shown.
        if (!All_bool[3])
        {
            if (All_bool[1])
            {
                if (select_items[0].activeSelf)
                {
                    case_All.Audio_Open_Case();
                    test = false;
                    foreach (GameObject item in case_All._Sell_itens_game)
                    {
                        // Item colliders are disabled so clicks cannot change the pick during the
                        // spin.
                        item.GetComponent<BoxCollider2D>().enabled = false;
                    }

                    CloseButton();

                    Animation11.enabled = true;
                    Animation11.Play("Game1");
           
                    All_bool[1] = false;
                    All_bool[3] = true;
                    Win_lose[3].SetActive(true);
                    Win_lose[2].GetComponent<Slider>().enabled = false;
                    // Range with int arguments excludes 105, so randInt is 0 to 104. A win needs
                    // randInt <= _chanse, so at 50% that is 51 of 105 values, about 48.6%.
                    int randInt = UnityEngine.Random.Range(0, 105);
                    if (randInt <= _chanse)
                    {
                        win_lose = 1;
                    }
                    else
                    {
                        win_lose = 0;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Win threshold in whole percent, set by Chance.
    /// </summary>
    private static double _chanse = 0;


    //----------------Тут двигается ползунок и вносится в поле ввода проценат-----
    public void Chance(float value)
    {
        All_float[2] = value;
        // The slider value becomes a whole percent, and the multiplier is its reciprocal times
        // 100, e.g. 0.25 gives 25% and 4x.
        _chanse = Mathf.Round(value * 100);
        Procent.text = Mathf.Round(value * 100) + "%";
        _multiplier = (1 / Mathf.Round(All_float[2] * 100)) * 100;
        Procent1.text = chengelang[1] + Math.Round(_multiplier, 2) + "x";
    }

    //---------------------------Двигается ползунок вносится в текст---------------
    public void Procent_text(float value)
    {
        // Shows the same rounded percent as a bare number.
        Chanse.text = Mathf.Round(value * 100).ToString();
    }

    //-----------------------------Кнопки ставки в казино-----------------
    public void Casino_rate(int rate)
    {
       
        case_All.Audio_Open_Case();

        // The input text is parsed on each press, which also accepts the leading space written
        // below.
        All_color_casino[3] = long.Parse(Casino_text[0].GetComponent<InputField>().text);


        // The raised amount is written only if the balance covers it and it is at most 10,000,000.
        // Above that the field is set to 10,000,000, and an amount over the balance but under the
        // cap leaves the field as it was.
        All_color_casino[3] += rate;
        if (case_All.money >= All_color_casino[3] && All_color_casino[3] <= 10000000)
        {

            Casino_text[0].GetComponent<InputField>().text = " " + All_color_casino[3];
        }

        else if (All_color_casino[3] >= 10000000)
        {
            Casino_text[0].GetComponent<InputField>().text = "10000000";
        }
    }

    //--------------------------Clear in--------------
    public void Clear_casi_input()
    {
        for (int i = 0; i < All_color_casino.Length; i++)
        {
            All_color_casino[i] = 0;
        }
        // Labels 1 to 3 show the stakes on the three colours and are what settlement reads.
        Casino_text[1].GetComponent<Text>().text = 0 + "$";
        Casino_text[2].GetComponent<Text>().text = 0 + "$";
        Casino_text[3].GetComponent<Text>().text = 0 + "$";

        Casino_text[0].GetComponent<InputField>().text = "0";
    }

    //-------------------------Проверка инпута--------------------
    public void Proverka_input(string inpt)
    {
        long temp = long.Parse(inpt);
        // Typed amounts above 5,000,000 become 5,000,000 when the balance covers that. Otherwise
        // an amount above the balance becomes the balance, e.g. balance 3,000,000 and input
        // 6,000,000 gives 3,000,000.
        if (temp > 5000000 && case_All.money >= 5000000)
        {
            All_color_casino[3] = 5000000;
            Casino_text[0].GetComponent<InputField>().text = "5000000";
        }
        else if (temp > case_All.money)
        {
            All_color_casino[3] = case_All.money;
            Casino_text[0].GetComponent<InputField>().text = case_All.money + "";
        }
    }

    //--------------------------------Цвета в казино------------------
    public void Casino_color(int ind)
    {
        
        case_All.Audio_Open_Case();

        All_color_casino[3] = long.Parse(Casino_text[0].GetComponent<InputField>().text);
        long balance = 0;
        // The check counts the current stakes plus the new amount, including the stake on the
        // colour being replaced.
        for (int i = 1; i < 4; i++)
        {
            balance += long.Parse(Casino_text[i].GetComponent<Text>().text.TrimEnd('$'));

        }

        balance += All_color_casino[3];

        // After this call at most one per-colour slot is nonzero.
        All_color_casino[0] = 0;
        All_color_casino[1] = 0;
        All_color_casino[2] = 0;
        if (balance <= case_All.money)
        {

            switch (ind)
            {
                case 0:
                    All_color_casino[0] += All_color_casino[3];
                    break;
                case 1:
                    All_color_casino[1] += All_color_casino[3];
                    break;
                case 2:
                    All_color_casino[2] += All_color_casino[3];
                    break;
            }


            // The chosen colour's label is overwritten, not added to: with 60 on a colour and a
            // new 30, it shows 30.
            Casino_text[ind + 1].GetComponent<Text>().text = All_color_casino[3] + "$";



           
            Casino_text[0].GetComponent<InputField>().text = "0";
            

        }
    }
    //-----------------------------------Кнопка крутить(старт)-----------------
    public void Casino_split()
    {
            
       
        case_All.Audio_Open_Case();

        long split_mony = 0;
        // Sum of the three colour labels.
        for (int i = 1; i < 4; i++)
        {
            split_mony += long.Parse(Casino_text[i].GetComponent<Text>().text.TrimEnd('$'));
        }
        // The spin starts and the buttons close only when some colour holds a bet, but the speeds
        // are rerolled either way.
        if (split_mony != 0)
        {


            Casino_anim = true;

          


            CloseButton();
        }

           
            // Each spin gets a new deceleration of 2.5 to 3.1 and a start speed of -13.5 to -12.
            // It lasts |scrollSpeed| / vecocity seconds, e.g. -12.6 at 3 gives 4.2 s.
            vecocity = UnityEngine.Random.Range(2.5f, 3.1f);
        scrollSpeed = UnityEngine.Random.Range(-13.5f, -12f);

         
        
    }

    //----------------------------После задувки казино ЛЕЙФ---------------
    public void Casino_opened()
    {
       
        scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0, vecocity * Time.deltaTime);
        // The ray starts at world point (0, -1) and points up, so it hits the first cell above
        // that point on x = 0.
        RaycastHit2D hit2d = Physics2D.Raycast(Vector2.down, Vector2.up);
        if (hit2d.collider != null)
        {

            if (scrollSpeed == 0)
            {
                // Once the strip stops, the number in the cell's same-named child decides the
                // colour. 1 to 7 pays colour 0 double, 8 to 14 pays colour 1 double, and 0 pays
                // colour 2 fourteen times.
                if (int.Parse(hit2d.collider.gameObject.transform.Find(hit2d.collider.name).GetComponent<Text>().text) >= 1 && int.Parse(hit2d.collider.gameObject.transform.Find(hit2d.collider.name).GetComponent<Text>().text) <= 7)
                {
                    Casino_getz_price(2, 0);
                }

                if (int.Parse(hit2d.collider.gameObject.transform.Find(hit2d.collider.name).GetComponent<Text>().text) >= 8 && int.Parse(hit2d.collider.gameObject.transform.Find(hit2d.collider.name).GetComponent<Text>().text) <= 14)
                {
                    Casino_getz_price(2, 1);
                }
                if (int.Parse(hit2d.collider.gameObject.transform.Find(hit2d.collider.name).GetComponent<Text>().text) == 0)
                {
                    Casino_getz_price(14, 2);
                }
            }
        }
        else if (scrollSpeed == 0 && hit2d.collider == null)
        {
            // If the strip stops with no cell under the ray, it gets one small step of speed, so
            // it creeps on until a cell is found.
            scrollSpeed = Mathf.MoveTowards(scrollSpeed, -10, vecocity * Time.deltaTime);
        }

    }
//------------------------------------В зависимости от какой цвет Выгравнул проиграл или вырйграл ------------
    public void Lose_Casino(long cost, long cost1)
    {
        // The loss is the total stake minus the payout.
        cost -= cost1;
        case_All.money -= cost;
        Casino_text[5].SetActive(true);
        Casino_text[8].GetComponent<Image>().sprite = _winLose[1];
        Casino_text[6].GetComponent<Text>().text = "Lose";
        Casino_text[6].GetComponent<Text>().color = new Color(227f / 255f, 0, 0);
        Casino_text[7].GetComponent<Text>().text = "-" + cost + "$";
        Casino_text[7].GetComponent<Text>().color = new Color(227f / 255f, 0, 0);
    }

    public void Win_casino(long cost, long cost1, long stavka)
    {
        // The winning colour's stake is taken first and then the payout minus the other bets is
        // added back. For example, 100 on one colour and 50 on another gives a payout of 200, then
        // 200 - 50 = 150 is added, so the net change is +50.
        case_All.money -= stavka;

        cost1 -= cost;
        case_All.money += cost1;
        Casino_text[5].SetActive(true);
        Casino_text[8].GetComponent<Image>().sprite = _winLose[0];
        Casino_text[6].GetComponent<Text>().text = "Win";
        Casino_text[6].GetComponent<Text>().color = new Color(44f / 255f, 204f / 255f, 114f / 255f);
        Casino_text[7].GetComponent<Text>().text = "+" + cost1 + "$";
        Casino_text[7].GetComponent<Text>().color = new Color(44f / 255f, 204f / 255f, 114f / 255f);
    }

    //------------------------------Типо выпала цифра узнаем какой цвет выйграл ----------
    public void Casino_getz_price(int nomer, int ind)
    {
           

        // Clearing the flag stops the strip and the per-frame calls to Casino_opened.
        Casino_anim = false;
        long balance = 0;
        for (int i = 1; i < 4; i++)
        {
            balance += long.Parse(Casino_text[i].GetComponent<Text>().text.TrimEnd('$'));
        }
        // cost is the winning colour's stake, cost1 the stakes on the other colours, and cost then
        // becomes the payout. For example, 100 on a winning colour 0 pays 200; with 150 on the
        // other colours the total of 250 exceeds 200, so 50 is lost.
        long cost = long.Parse(Casino_text[ind + 1].GetComponent<Text>().text.TrimEnd('$'));
        long cost1 = balance - cost;
        cost *= nomer;

        if (balance > cost)
        {
            Lose_Casino(balance, cost);

        }
        else if (balance <= cost)
        {
            // balance - cost1 is the stake on the winning colour, which Win_casino takes before
            // adding the net.
            Win_casino(cost1, cost, balance - cost1);
        }
    }







}

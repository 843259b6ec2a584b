/*
 * Fills the assigned UI texts from the tables in languageSysteam.lang and shows case prices on the
 * open buttons. Start writes the labels and then the prices, and Update rewrites every label each
 * frame, so a language switch shows up without a call from the language script.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Threading;
using System.Globalization;

public class ChangeLanguage : MonoBehaviour
{
    public Text[] __Case_Selected_Start_Text;

    public Text[] Left_board;
    public Text[] _Balance;

    public Text[] _Obtained;

    public Text[] Text_for_progress;

    public Text[] Task_progress;

    public Text[] Open_button;

    public Text[] Sell_button;

    public Text[] Succes;
    public Text[] Take;
    public Text[] Postavleno;
    public Text Name_case;


    public GameObject SellButton;

    void Start()
    {
        Change_Lang();
        // Each price string in Case_all is parsed as an integer and grouped in the German style,
        // so 1500000 becomes 1.500.000$; Open_button needs at least as many entries as there are
        // prices.
        for (int i = 0; i < GetComponent<Case_all>()._Case_Selected_Cost.Length; i++)
        {
            int j = int.Parse(GetComponent<Case_all>()._Case_Selected_Cost[i]);
            Open_button[i].text = j.ToString("N0", new CultureInfo("de-DE")) + "$";
        }
    }

    public void Change_Lang()
    {
        // Update runs this every frame, so any price Start writes to slot 15 is replaced by this
        // label on the next frame.
        Open_button[15].text = languageSysteam.lang.Text_Button[0];
        // Start Case
        //Right Bottom
        for (int i = 0; i < _Balance.Length; i++)
        {
            _Balance[i].text = languageSysteam.lang.Balance[i];
        }
        //Right Timer Left Board
        for (int i = 0; i < Text_for_progress.Length; i++)
        {
            Text_for_progress[i].text = languageSysteam.lang.Text_for_progress[i];
        }

        //Lelt Board 
        for (int i = 0; i < Left_board.Length; i++)
        {

            Left_board[i].text = languageSysteam.lang.left_board[i];
        }

        //Right Panel Name And Level
      
        Name_case.text = languageSysteam.lang.Name_case[GetComponent<Case_all>().Nomer_Case];

      
        //Right panel
        for (int i = 0; i < _Obtained.Length; i++)
        {

            _Obtained[i].text = languageSysteam.lang.Obtained[i];
        }

        for (int i = 0; i < Task_progress.Length; i++)
        {

            Task_progress[i].text = languageSysteam.lang.Task_progress[i];
        }

      
        for (int i = 0; i < Succes.Length; i++)
        {

            // Every element of these three arrays gets the same string: Success entries 0, 1 and 2
            // in turn.
            Succes[i].text = languageSysteam.lang.Success[0];
        }

        for (int i = 0; i < Take.Length; i++)
        {

            Take[i].text = languageSysteam.lang.Success[1];
        }

        for (int i = 0; i < Postavleno.Length; i++)
        {

            Postavleno[i].text = languageSysteam.lang.Success[2];
        }

        for (int i = 0; i < Sell_button.Length; i++)
        {
            // Slots 5 and 6 share Text_Button entry 7, and every other slot i uses entry i + 2, so
            // slot 0 gets entry 2 and slot 7 gets entry 9.
            if (i == 5 || i == 6)
            {
                Sell_button[i].text = languageSysteam.lang.Text_Button[7];
            }
            else
            {
                Sell_button[i].text = languageSysteam.lang.Text_Button[i + 2];
            }
        }


    }

 public void Update()
    { 
        Change_Lang();
    }
    
    }

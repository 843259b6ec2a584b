/*
 * Redeems text promo codes for in-game money. Start fills two parallel tables, codes and rewards,
 * and Proverka_texTPromo matches the typed text against them. It credits Case_all.money and
 * records each redeemed index in Case_all._PromoProverka so a code pays only once. Ten of the
 * rewards are recomputed as 20% of the current balance whenever Promo20procent runs. Every attempt
 * shows a coloured result message, and Update clears it one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Proomo_code : MonoBehaviour
{

    public Case_all case_All;
    /// <summary>
    /// Parallel with mass_costText_promo and Case_all._PromoProverka: index i of each describes the
    /// same code, so all three must stay the same length and order.
    /// </summary>
    public string[] mass_TextPromo = new string[69];
    public Text InputTextPromo;
    public Text Invalid_textPromo;
    public long[] mass_costText_promo = new long[69];
    public languageSysteam language;
    /// <summary>
    /// Seconds since the last result message was shown; it counts only while Proverka_timer is
    /// true.
    /// </summary>
    public float timer;
    public bool Proverka_timer;
    /// <summary>
    /// Last computed 20%-of-balance reward. It is 0 until Promo20procent runs.
    /// </summary>
    float promo20;
    public void Start()
    {
        mass_TextPromo[0] = "ZENBELOR";
        mass_TextPromo[1] = "C764FC9755";
        mass_TextPromo[2] = "N357BK5368";
        mass_TextPromo[3] = "R275LA6428";
        mass_TextPromo[4] = "Y485GG7428";
        mass_TextPromo[5] = "SADGAMER123";
        mass_TextPromo[6] = "B45H463JK90";
        mass_TextPromo[7] = "S62KSMCYZJ";
        mass_TextPromo[8] = "S62KSMCYZJ";
        mass_TextPromo[9] = "03TCFEU8B5";
        mass_TextPromo[10] = "RRZ6HHZYQY";
        mass_TextPromo[11] = "GBW4FZ3VXD";
        mass_TextPromo[12] = "HW19AUQ4FN";
        mass_TextPromo[13] = "S1IWOTB9MM";
        mass_TextPromo[14] = "LGCF99ZCL5";
        mass_TextPromo[15] = "QX2FN2EUAI";
        mass_TextPromo[16] = "ZET18LG4BA";
        mass_TextPromo[17] = "CYYYDNXPIU";
        mass_TextPromo[18] = "2NAJEVC22G";
        mass_TextPromo[19] = "3TFM157R15";
        mass_TextPromo[20] = "SLZ7MY41JZ";
        mass_TextPromo[21] = "YS712ECWOX";
        mass_TextPromo[22] = "PFE074EK0J";
        mass_TextPromo[23] = "6KJXBJWRXV";
        mass_TextPromo[24] = "N3WHP2XU92";
        mass_TextPromo[25] = "Q13KAJKASP";
        mass_TextPromo[26] = "E1TYVQAQP9";
        mass_TextPromo[27] = "6BL9TTP963";
        mass_TextPromo[28] = "07BB89ESFX";
        mass_TextPromo[29] = "6AKAS67X20";
        mass_TextPromo[30] = "S0DPG1D19L";
        mass_TextPromo[31] = "LQFJ022RO7";
        mass_TextPromo[32] = "3MDZTIXBY4";
        mass_TextPromo[33] = "9AMCGQNTUZ";
        mass_TextPromo[34] = "LZRX5NJBPX";
        mass_TextPromo[35] = "BQU0YZZ2VT";
        mass_TextPromo[36] = "QT16F7J5O7";
        mass_TextPromo[37] = "S6VGLXQTRK";
        mass_TextPromo[38] = "8L879MLKZH";
        mass_TextPromo[39] = "B8VBSVK13G";
        mass_TextPromo[40] = "OXSB6NTLMN";
        mass_TextPromo[41] = "XKDUZ98DEJ";
        mass_TextPromo[42] = "76H66FZ1EZ";
        mass_TextPromo[43] = "K5PVGSE7A3";
        mass_TextPromo[44] = "DPYLGL9PKC";
        mass_TextPromo[45] = "F3C7B4WDI3";
        mass_TextPromo[46] = "9MKMEZJX7N";
        mass_TextPromo[47] = "3HVJK3MYPO";
        mass_TextPromo[48] = "QV8PMCKBM5";
        mass_TextPromo[49] = "C6IO6MX5TA";
        mass_TextPromo[50] = "4E78VBF694";
        mass_TextPromo[51] = "B78YXI62WZ";
        mass_TextPromo[52] = "ABHYSSMB7T";
        mass_TextPromo[53] = "NNB2YQX2BZ";
        mass_TextPromo[54] = "F7KUSDRCI3";
        mass_TextPromo[55] = "5MFEOSTNCM";
        mass_TextPromo[56] = "XTA8HM4T70";
        mass_TextPromo[57] = "ZenriNia";

        mass_TextPromo[58] = "B1N2B66VI";
        mass_TextPromo[59] = "9UYT30VBPY";
        mass_TextPromo[60] = "BITV4RMU9N";
        mass_TextPromo[61] = "1CGGFYEOWN";
        mass_TextPromo[62] = "JQ6CTNC2S5";
        mass_TextPromo[63] = "80EWV6YDET";
        mass_TextPromo[64] = "Q3MGIEXPSC";
        mass_TextPromo[65] = "92C5F1L9K5";
        mass_TextPromo[66] = "4H46KJ2V34";
        mass_TextPromo[67] = "13VJU4Z2R5";
        mass_TextPromo[68] = "CaseService";



        mass_costText_promo[0] = 500;
        mass_costText_promo[1] = 50;
        mass_costText_promo[2] = 50;
        mass_costText_promo[3] = 100;
        mass_costText_promo[4] = 100;
        mass_costText_promo[5] = 150;
        mass_costText_promo[6] = 150;
        mass_costText_promo[7] = 100;
        mass_costText_promo[8] = 100;
        mass_costText_promo[9] = 100;
        mass_costText_promo[10] = 100;
        mass_costText_promo[11] = 100;
        mass_costText_promo[12] = 500;
        mass_costText_promo[13] = 500;
        mass_costText_promo[14] = 500;
        mass_costText_promo[15] = 500;
        mass_costText_promo[16] = 500;
        mass_costText_promo[17] = 500;
        mass_costText_promo[18] = 250;
        mass_costText_promo[19] = 250;
        mass_costText_promo[20] = 250;
        mass_costText_promo[21] = 250;
        mass_costText_promo[22] = 250;
        mass_costText_promo[23] = 250;
        mass_costText_promo[24] = 250;
        mass_costText_promo[25] = 250;
        mass_costText_promo[26] = 250;
        mass_costText_promo[27] = 250;
        mass_costText_promo[28] = 250;
        mass_costText_promo[29] = 250;
        mass_costText_promo[30] = 250;
        mass_costText_promo[31] = 250;
        mass_costText_promo[32] = 100;
        mass_costText_promo[33] = 100;
        mass_costText_promo[34] = 100;
        mass_costText_promo[35] = 100;
        mass_costText_promo[36] = 500;
        mass_costText_promo[37] = 500;
        mass_costText_promo[38] = 500;
        mass_costText_promo[39] = 100;
        mass_costText_promo[40] = 100;
        mass_costText_promo[41] = 500;
        mass_costText_promo[42] = 500;
        mass_costText_promo[43] = 100;
        mass_costText_promo[44] = 100;
        mass_costText_promo[45] = 250;
        mass_costText_promo[46] = 100;
        mass_costText_promo[47] = 250;
        mass_costText_promo[48] = 100;
        mass_costText_promo[49] = 100;
        mass_costText_promo[50] = 100;
        mass_costText_promo[51] = 250;
        mass_costText_promo[52] = 1000;
        mass_costText_promo[53] = 1000;
        mass_costText_promo[54] = 1000;
        mass_costText_promo[55] = 1000;
        mass_costText_promo[56] = 1000;
        mass_costText_promo[57] = 15500;


        // Entries 58–67 copy promo20, which is still 0 here unless Promo20procent has already run,
        // so they pay nothing until that method refreshes them.
        mass_costText_promo[58] = (int)promo20;
        mass_costText_promo[59] = (int)promo20;
        mass_costText_promo[60] = (int)promo20;
        mass_costText_promo[61] = (int)promo20;
        mass_costText_promo[62] = (int)promo20;
        mass_costText_promo[63] = (int)promo20;
        mass_costText_promo[64] = (int)promo20;
        mass_costText_promo[65] = (int)promo20;
        mass_costText_promo[66] = (int)promo20;
        mass_costText_promo[67] = (int)promo20;
        mass_costText_promo[68] = 15000;
    }
    /// <summary>
    /// Reads the input field's current text and runs it through the code check.
    /// </summary>
    public void Test()
    {
        Proverka_texTPromo(InputTextPromo.text);
    }
    /// <summary>
    /// Sets the ten percentage-based rewards to 20% of the balance, truncated to an int. Example:
    /// money 1234 gives 246.8, which is stored as 246. LeftBoard calls it when the promo screen is
    /// opened, so the value reflects the balance at that moment.
    /// </summary>
    public void Promo20procent()
    {

        promo20 = case_All.money * 0.20f;
        mass_costText_promo[58] = (int)promo20;
        mass_costText_promo[59] = (int)promo20;
        mass_costText_promo[60] = (int)promo20;
        mass_costText_promo[61] = (int)promo20;
        mass_costText_promo[62] = (int)promo20;
        mass_costText_promo[63] = (int)promo20;
        mass_costText_promo[64] = (int)promo20;
        mass_costText_promo[65] = (int)promo20;
        mass_costText_promo[66] = (int)promo20;
        mass_costText_promo[67] = (int)promo20;


    }

    /// <summary>
    /// After a result is shown, it accumulates frame time and, once a second has passed, clears the
    /// message and stops the timer.
    /// </summary>
    public void Update()
    {
        if (Proverka_timer)
        {
            timer += Time.deltaTime;
            if (timer >= 1f)
            {
                Proverka_timer = false;
                Invalid_textPromo.text = null;
                timer = 0;
            }
        }
    }
    /// <summary>
    /// Hides menu panel 3 and returns to panel 0 through LeftBoard.Panel_chenge.
    /// </summary>
    public void Back_menu()
    {
        GetComponent<Case_all>().Audio_Open_Case();
        GetComponent<LeftBoard>().Panel_chenge[3].SetActive(false);
        GetComponent<LeftBoard>().Panel_chenge[0].SetActive(true);
    }
    /// <summary>
    /// The search scans every entry and does not stop at the first match, so each unused index
    /// whose string equals the input is credited in the same call. An empty input never matches.
    /// Matching is exact and case-sensitive.
    /// </summary>
    public void Proverka_texTPromo(string InputText)
    {
        bool mass_Proverik = false;
        for (int i = 0; i < mass_TextPromo.Length; i++)
        {
            // An index only pays out while its _PromoProverka flag is 0; a code that was already
            // redeemed falls through to the "invalid" message.
            if (InputText != string.Empty && InputText == mass_TextPromo[i] && GetComponent<Case_all>()._PromoProverka[i] == 0)
            {
                Invalid_textPromo.text = null;
                // When lang_chenge is false the Russian message is shown; when true, the English
                // one. Both use the same green colour.
                if (!language.lang_chenge)
                {
                    Invalid_textPromo.color = new Color(48f / 255f, 203f / 255f, 114f / 255f);
                    Invalid_textPromo.text = "Вы получили " + mass_costText_promo[i] + "$ на игровой счет";
                }
                else
                {
                    Invalid_textPromo.color = new Color(48f / 255f, 203f / 255f, 114f / 255f);
                    Invalid_textPromo.text = "You got " + mass_costText_promo[i] + "$ to your account";
                }
                GetComponent<Case_all>().money += mass_costText_promo[i];
                // Setting the flag to 1 is what blocks a second redemption of this index.
                GetComponent<Case_all>()._PromoProverka[i] = 1;
                mass_Proverik = true;
                Proverka(mass_Proverik);

            }

        }
        // Reached when no unused code matched, including empty input. A red error message is shown
        // instead.
        if (!mass_Proverik)
        {
            Invalid_textPromo.text = null;
            if (!language.lang_chenge)
            {
                Invalid_textPromo.color = new Color(255f / 255f, 0f / 255f, 0f / 255f);
                Invalid_textPromo.text = "Неверный промо-код";
            }
            else
            {
                Invalid_textPromo.color = new Color(255f / 255f, 0f / 255f, 0f / 255f);
                Invalid_textPromo.text = "Invalid promo code";
            }
            Proverka(mass_Proverik);
        }

    }
    /// <summary>
    /// Both outcomes restart the same one-second clear timer.
    /// </summary>
    public void Proverka(bool test)
    {
        timer = 0;
        if (!test)
        {
            Proverka_timer = true;
        }
        else
        if (test)
        {
            Proverka_timer = true;
        }


    }
}

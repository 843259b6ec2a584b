/*
 * Sells in-game money through PurchaseManager's static purchase events and shows the current pack
 * prices. Rashet derives a price tier in money[5] from the player's balance, using money[1] and
 * money[4] as scratch values. Refresh and the consumable handler double a base amount (tier − 1)
 * times, so packs grow with the balance. Because Rashet overwrites money[1], callers reset
 * money[0..3] to their base prices afterwards.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Purchasing;

public class Shop : MonoBehaviour
{
    public Case_all case_All;

    /// <summary>
    /// Product ids matched by index against the purchased product; cost holds the base reward for
    /// the same index.
    /// </summary>
    public string[] id = new string[5];
    public long[] cost = new long[5];
    public Text[] HeadText;

    /// <summary>
    /// Entries 0 to 3 are base prices, 4 is Rashet's scratch value and 5 is the tier.
    /// </summary>
    public long[] money = new long[6];


    void Start()
    {
       

        Rashet();
        Refresh();

        PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;


        PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;
        // These lines run after Refresh has drawn the labels, so setting money[5] to 1 holds only
        // until the next Rashet.
        money[0] = 2500;
        money[1] = 10000;
        money[2] = 25000;
        money[3] = 50000;

       

        money[5] = 1;
    }
    void OnDestroy()
    {
        // The events are static, so handlers must be removed or they would still be called after
        // this shop is destroyed.
        PurchaseManager.OnPurchaseConsumable -= PurchaseManager_OnPurchaseConsumable;
        PurchaseManager.OnPurchaseNonConsumable -= PurchaseManager_OnPurchaseNonConsumable;
    }
    public void Refresh()
    {
        Rashet();

        // Restores the base prices, because Rashet left money[1] doubled.
        money[0] = 2500;
        money[1] = 10000;
        money[2] = 25000;
        money[3] = 50000;

        Debug.Log(money[5]);

        for (int i = 0; i < 4; i++)
        {
            long a = money[i];
            // The inner loop doubles tier − 1 times: at tier 3, 2500 becomes 10000.
            for (int j = 1; j < money[5]; j++)
            {
                a *= 2;
            }

            HeadText[i].text = a.ToString("N0", new System.Globalization.CultureInfo("de-DE")) + " $";
        }
    }


    void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs args)
    {
        // Any non-consumable purchase adds a flat 15000 and sets the "Advertising" preference; the
        // product id is not checked.
        case_All.money += 15000;
        PlayerPrefs.SetString("Advertising", "Non");
        Debug.Log("Куплено");
    }

    public void Rashet()
    {
        bool tier_found = false;
        money[0] = 2500;
        money[1] = 10000;
        money[2] = 25000;
        money[3] = 50000;
        money[4] = 1;
        money[5] = 1;

        // A balance of 0 stops at i = 0 (2 > 0) with tier 1, and 15000 stops at i = 1 with tier 1.
        // A balance of 50000 doubles twice, reaching 40000 at i = 2, where 80000 > 50000 gives
        // tier 3.
        for (int i = 0; i < 20; i++)
        {
            if (money[1] * 2 >= case_All.money)
            {
                if (money[4] * 2 > case_All.money)
                {
                    tier_found = true;
                    // An exit at i = 1 keeps tier 1 rather than 2, so the tier goes from 1
                    // straight to 3.
                    if (i == 1)
                    {
                        money[5] = i;
                    }
                    else
                    {
                        money[5] = i + 1;
                    }
                    break;
                }
                else
                {
                    money[1] *= 2;
                    money[4] = money[1];

                }
                
            }
            else
            {
                money[1] *= 2;
                money[4] = money[1];

            }
         
            // If no tier is found after 20 passes, the tier stops at 20.
            if (i == 19 && !tier_found)
            {
                money[5] = i + 1;
                Debug.Log(money[5]);
                break;
            }
        }


    }


    private void PurchaseManager_OnPurchaseConsumable(PurchaseEventArgs args)
    {
        // Recomputed first so the reward uses the tier for the balance before it is credited.
        Rashet();
        for (int i = 0; i < id.Length; i++)
        {

            if (i <= 5)
            {
                if (args.purchasedProduct.definition.id == id[i])
                {
                   



                    // The reward uses cost, not money: with cost 2500 at tier 3 the player gets
                    // 10000.
                    long a = cost[i];
                    for (int j = 1; j < money[5]; j++)
                    {
                        a *= 2;
                    }

                    case_All.money += a;
                    // The new balance can raise the tier, so the price labels are redrawn.
                    Refresh();
                }
            }
            else
            {
                PlayerPrefs.SetString("Advertising", "Non");
                Debug.Log("Куплено");
            }
          
         
        }
    }
}

/*
 * Exercises promo codes, store purchases, leaderboards, ad pacing and the rating and donation
 * prompts through SceneTest. Promo and shop tests call component methods and read Cases.money,
 * whose starting value of 20 the expected sums build on. Store, ad and leaderboard effects are
 * checked in text captured by Output. UnityPurchasing.ApproveNextPurchase decides whether the next
 * purchase succeeds.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopPromoTests : SceneTest
{
    Proomo_code Promo { get { return main.GetComponent<Proomo_code>(); } }
    Shop Shop { get { return main.GetComponent<Shop>(); } }

    void Enter(string code)
    {
        Promo.InputTextPromo.text = code;
        Promo.Test();
    }

    [Fact]
    public void APromoCodePaysOnceAndTheMessageClearsAfterASecond()
    {
        // From 20 the code adds 500 to reach 520, and a second entry pays nothing. Seventy frames
        // clear the message, and an empty code is rejected.
        Enter("ZENBELOR");
        Assert.Equal(520, Cases.money);
        Assert.Equal("You got 500$ to your account", Promo.Invalid_textPromo.text);
        Enter("ZENBELOR");
        Assert.Equal(520, Cases.money);
        Assert.Equal("Invalid promo code", Promo.Invalid_textPromo.text);
        Frames(70);
        Assert.Equal("", Promo.Invalid_textPromo.text);
        Enter("");
        Assert.Equal(520, Cases.money);
        Assert.Equal("Invalid promo code", Promo.Invalid_textPromo.text);
    }

    [Fact]
    public void TwinCodesPayTogetherTheLastCodePaysAndTheTwentyPercentCodesFollowMoney()
    {
        // The first code alone adds 200, and the second brings the total to 15220, with slot 68 of
        // _PromoProverka set.
        Enter("S62KSMCYZJ");
        Assert.Equal(220, Cases.money);
        Enter("CaseService");
        Assert.Equal(15220, Cases.money);
        Assert.Equal(1, Cases._PromoProverka[68]);

        // This code pays nothing at this point.
        Enter("B1N2B66VI");
        Assert.Equal(15220, Cases.money);
        Cases.money = 1234;
        Board.Top_button(3);
        // After money is set to 1234, this code adds 246, which is 20 percent with the fraction
        // dropped.
        Enter("9UYT30VBPY");
        Assert.Equal(1234 + 246, Cases.money);
    }

    [Fact]
    public void TheStoreDeclinesAPurchaseFromTheShop()
    {
        // With a balance of 20 the fourth pack reads 50.000 $. Without an approval the store
        // declines, logs the product id and leaves the balance unchanged.
        Board.Top_button(4);
        Assert.Equal("50.000 $", Shop.HeadText[3].text);
        string log = Output(() => main.GetComponent<PurchaseManager>().BuyConsumable(0));
        Assert.Contains("Purchase failed: pack_2500", log);
        Assert.Equal(20, Cases.money);
    }

    [Fact]
    public void PacksScaleWithTheBalanceTierAndApprovedPurchasesCredit()
    {
        // Pack sizes follow the balance: at 30000 the first pack is 2.500 $, at 50000 it is 10.000
        // $ and the fourth is 200.000 $.
        Cases.money = 30000;
        Shop.Refresh();
        Assert.Equal("2.500 $", Shop.HeadText[0].text);
        Cases.money = 50000;
        Shop.Refresh();
        Assert.Equal("10.000 $", Shop.HeadText[0].text);
        Assert.Equal("200.000 $", Shop.HeadText[3].text);

        // The approved consumable credits 10000, taking 50000 to 60000. The non-consumable then
        // credits 15000 and saves the Advertising key.
        UnityPurchasing.ApproveNextPurchase();
        main.GetComponent<PurchaseManager>().BuyConsumable(0);
        Assert.Equal(60000, Cases.money);

        UnityPurchasing.ApproveNextPurchase();
        main.GetComponent<PurchaseManager>().BuyNonConsumable(0);
        Assert.Equal(75000, Cases.money);
        Assert.True(PlayerPrefs.HasKey("Advertising"));
    }

    [Fact]
    public void LeaderboardsShowTheMoneyAndCountReportedAfterASale()
    {
        // Restart must log the given line before the leaderboard checks go on.
        Assert.Contains("Удачно вошёл!", Output(Restart));
        Cases.money = 1000;
        OpenCase(0);
        Cases.Sell_Item();
        // Top_button(6) reports the post-sale balance and an opened count of 1, and shows panel 6.
        string log = Output(() => Board.Top_button(6));
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID_EARNED: " + Cases.money, log);
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID_OPENED: 1", log);
        Assert.True(Board.Button_Top_Panel[6].activeSelf);
    }

    [Fact]
    public void SixOpeningsShowAnAdUnlessNoAdsWasBought()
    {
        // Five paid openings show no ad. The sixth shows one and resets proverka_Ads to 0, and
        // after the Advertising purchase six more show none.
        Cases.money = 100000;
        OpenInstantly(0, 5);
        Assert.DoesNotContain("Advertisement shown", Output(() => Frames(1)));
        OpenInstantly(0, 1);
        Assert.Contains("Advertisement shown", Output(() => Frames(1)));
        Assert.Equal(0, Cases.proverka_Ads);

        UnityPurchasing.ApproveNextPurchase();
        main.GetComponent<PurchaseManager>().BuyNonConsumable(0);
        OpenInstantly(0, 6);
        Assert.DoesNotContain("Advertisement shown", Output(() => Frames(1)));
    }

    [Fact]
    public void FiveFreeOpeningsShowAnAdAndCountersPastTheirLimitsReset()
    {
        // Case 15 opens for free. Five free openings show an ad and zero proverka_Ads_free, yet
        // leave proverka_Ads at 5, so free openings add to both counters.
        OpenInstantly(15, 5);
        Assert.Contains("Advertisement shown", Output(() => Frames(1)));
        Assert.Equal(0, Cases.proverka_Ads_free);
        Assert.Equal(5, Cases.proverka_Ads);

        // Counters already past their limits, 6 and 7, return to 0 in one frame without showing an
        // ad.
        Cases.proverka_Ads_free = 6;
        Cases.proverka_Ads = 7;
        Assert.DoesNotContain("Advertisement shown", Output(() => Frames(1)));
        Assert.Equal(0, Cases.proverka_Ads_free);
        Assert.Equal(0, Cases.proverka_Ads);
    }

    /// <summary>
    /// Plays until the minute that is under way ends.
    /// </summary>
    void EndTheMinute()
    {
        // From 59.5 seconds, 31 frames carry the timer past the minute, so the minute counters
        // advance by one.
        Cases.timer = 59.5f;
        Frames(31);
    }

    [Fact]
    public void TheRatingPromptShowsAfterTwelveMinutesOrAHundredOpeningsUntilRated()
    {
        // A count of 100 in Progress_counter[1] shows the rating panel at once. Potom hides it,
        // and one more minute after 11 shows it again.
        Cases.Progress_counter[1] = 100;
        Frames(1);
        Assert.True(Cases.Panel_GooglPlay.activeSelf);
        Cases.Potom();
        Frames(1);
        Assert.False(Cases.Panel_GooglPlay.activeSelf);
        Cases.timer_minute_Google = 11;
        EndTheMinute();
        Assert.Equal(1, Cases.timer1_minute);
        Assert.True(Cases.Panel_GooglPlay.activeSelf);

        // After Ozenka opens the store page, later minutes no longer bring the panel back.
        Assert.Contains("OpenURL https://play.google.com/", Output(Cases.Ozenka));
        Cases.timer_minute_Google = 11;
        EndTheMinute();
        Assert.False(Cases.Panel_GooglPlay.activeSelf);
    }

    [Fact]
    public void TheDonationPromptShowsAfterTwentyMinutesOrAMillionUntilDeclined()
    {
        // A balance of 1000000 shows the donation panel. Potom_maiby only hides it, so minute 20
        // brings it back, while No_thanks keeps it hidden.
        Cases.money = 1000000;
        Frames(1);
        Assert.True(Cases.Panel_Donat.activeSelf);
        Cases.Potom_maiby();
        Frames(1);
        Assert.False(Cases.Panel_Donat.activeSelf);

        Cases.timer_minute_Donat = 19;
        EndTheMinute();
        Assert.True(Cases.Panel_Donat.activeSelf);
        Cases.No_thanks();
        Cases.timer_minute_Donat = 19;
        EndTheMinute();
        Assert.False(Cases.Panel_Donat.activeSelf);
    }
}

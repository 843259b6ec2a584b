/*
 * Checks the menu, profile and settings screens. Each top button lights its own icon and opens its
 * panel, and the nickname, avatar, totals and volume show what was set. The language switch
 * reloads labels and messages, and a pause saves state that the next start restores. Restart comes
 * between steps wherever a value must outlive a new start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProfileTests : SceneTest
{
    /// <summary>
    /// Image 0 shows the saved avatar and image 2 the one clicked but not yet saved; image 1
    /// follows on save.
    /// </summary>
    string Avatar(int image)
    {
        return Setting.IconAvatar[image].GetComponent<Image>().sprite.name;
    }

    [Fact]
    public void EachMenuButtonLightsItselfAndOpensItsPanel()
    {
        for (int n = 0; n <= 8; n++)
        {
            Board.Top_button(n);
            for (int i = 0; i < 9; i++)
            {
                // Button 8 opens panel 9, so these buttons never show panel 8.
                Assert.Equal(i == n, Board.Button_Top_icon[i].activeSelf);
                Assert.Equal(i == n ? "Bold" : "Regular", Board.Button_left[i].font.name);
            }
            for (int i = 0; i < 10; i++)
            {
                Assert.Equal(i == (n == 8 ? 9 : n), Board.Button_Top_Panel[i].activeSelf);
            }
        }
        Board.Top_button(2);
        Assert.True(Game.SelectPanel[2].activeSelf);
        Assert.Contains("OpenURL https://vk.com/lorvetor", Output(Board.VK_button));
    }

    [Fact]
    public void NicknameAvatarVolumeAndTotalsAreShownAndTheVolumeKept()
    {
        Setting.Chenge_nik[0].text = "Anna";
        Setting.ChengeNik_Save();
        Assert.Equal("Anna", Setting.Chenge_nik[2].text);
        // An empty nickname falls back to Player, shown after a frame.
        Setting.Chenge_nik[0].text = "";
        Setting.ChengeNik_Save();
        Frames(1);
        Assert.Equal("Player", Setting.Chenge_nik[1].text);
        Assert.Equal("Player", Setting.Chenge_nik[2].text);

        // A click on icon 5 only previews it; Save_Avatar applies it. Avatar 5 turns _Border[0] on
        // and avatar 12 turns it off.
        Setting.Chenge_Avater(3);
        Click(Setting.Icon_profile[5], Setting.OnMouseDown);
        Assert.Equal("Avatar 5", Avatar(2));
        Assert.Equal("Avatar 0", Avatar(0));
        Setting.Save_Avatar();
        Assert.Equal("Avatar 5", Avatar(0));
        Assert.Equal("Avatar 5", Avatar(1));
        Assert.True(Setting._Border[0].activeSelf);
        Setting.Chenge_Avater(3);
        Click(Setting.Icon_profile[12], Setting.OnMouseDown);
        Setting.Save_Avatar();
        Assert.Equal("Avatar 12", Avatar(0));
        Assert.False(Setting._Border[0].activeSelf);

        // 12345 shows as 12.345$ with the thousands split by a dot; the minutes show bare.
        Cases.Progress_counter[4] = 12345;
        Cases.timer1_minute = 7;
        Frames(1);
        Assert.Equal("12.345$", Setting.Total[0].text);
        Assert.Equal("7", Setting.Total[2].text);

        Setting.Sound(0.3f);
        Restart();
        Assert.Equal(0.3f, Setting.VolumeSlider.value);
        Assert.Equal(0.3f, AudioListener.volume);
    }

    [Fact]
    public void SwitchingTheLanguageReloadsTheLabelsAndMessagesAndIsKept()
    {
        // Chenge_languag2 switches to Russian; Test with an empty code then gives the invalid-code
        // message in that language.
        Setting.Chenge_languag2();
        Frames(1);
        Assert.Equal("Кейсы", Board.Button_left[0].text);
        Assert.Equal("Множитель: 100x", Game.Procent1.text);
        Proomo_code promo = main.GetComponent<Proomo_code>();
        promo.Test();
        Assert.Equal("Неверный промо-код", promo.Invalid_textPromo.text);

        Restart();
        Assert.Equal("Кейсы", Board.Button_left[0].text);
        // The choice of language outlived the restart; Chenge_languag1 returns to English, where
        // case 15 is Free case.
        Setting.Chenge_languag1();
        Cases.Case_Select(15);
        Frames(1);
        Assert.Equal("Cases", Board.Button_left[0].text);
        Assert.Equal("Free case", main.GetComponent<ChangeLanguage>().Name_case.text);
        Assert.Equal("Multiplier: 100x", Game.Procent1.text);
    }

    [Fact]
    public void PauseSavesTheGameAndTheNextStartRestoresIt()
    {
        Cases.money = 100000;
        OpenInstantly(0, 1);
        OpenInstantly(17, 1);
        int[] items = Cases._Nomer_array_invent_items.ToArray();
        Setting.Chenge_nik[0].text = "Anna";
        Setting.ChengeNik_Save();
        Setting.Chenge_Avater(3);
        Click(Setting.Icon_profile[5], Setting.OnMouseDown);
        Setting.Save_Avatar();
        main.GetComponent<Proomo_code>().InputTextPromo.text = "ZENBELOR";
        main.GetComponent<Proomo_code>().Test();
        // After a frame, a count of 10 marks progress step 1 done; Level and xpLevel are set after
        // that frame and come back as the label 3 and the slider at 40.
        Cases.Progress_counter[1] = 10;
        Frames(1);
        Cases.Level = 3;
        Cases.xpLevel = 40;
        long money = Cases.money;

        // Sends OnApplicationPause(true), the point at which the scripts save.
        PlayerLoop.Pause();
        Restart();
        Assert.Equal(money, Cases.money);
        Assert.Equal(new[] { 0, 17 }, Cases._Nomer_array_invent);
        Assert.Equal(items, Cases._Nomer_array_invent_items);
        Assert.Equal(2, Cases.Invent_panel.transform.childCount);
        Assert.Equal(2, Cases.Select_item.transform.childCount);
        Assert.Same(Cases.Case_Invent_All[17].Case_Invent[items[1]], Cases._Sell_itens_game[1].transform.Find("Upgrade item").GetComponent<Image>().sprite);
        Assert.Equal("Anna", Setting.Chenge_nik[1].text);
        Assert.Equal("Avatar 5", Avatar(0));
        Assert.Equal(3, Cases.Level);
        Assert.Equal("3", Board.leveltext.text);
        Assert.Equal(40, Board.Slider1.value);
        Assert.Equal(1, Cases._PromoProverka[0]);
        Assert.Equal(1, Cases._ProgressProverka[1]);
        Assert.True(main.GetComponent<progress>().Progrees_complit[1].activeSelf);
    }
}

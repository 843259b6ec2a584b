/*
 * Checks the screen right after start and how the first language is chosen. Start fills labels,
 * sprites, shop packs, level, volume and nickname in English. The second test clears PlayerPrefs,
 * sets the culture and restarts, so the culture decides the language only when no Language key is
 * saved.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void StartFillsTheScreenInTheLanguage()
    {
        ChangeLanguage labels = main.GetComponent<ChangeLanguage>();
        Assert.Equal("Cases", labels.Left_board[0].text);
        Assert.Equal("Balance:", labels._Balance[0].text);
        Assert.Equal("1.000$", labels.Open_button[8].text);
        Assert.Equal("Free", labels.Open_button[15].text);
        Assert.Equal("17", Cases._Case_Selected_Icon[17].GetComponent<Image>().sprite.name);
        Assert.Equal("2.500 $", main.GetComponent<Shop>().HeadText[0].text);
        Assert.Equal(200, Board.Slider1.maxValue);
        Assert.Equal("1", Board.leveltext.text);
        Assert.Equal("Avatar 0", Setting.IconAvatar[0].GetComponent<Image>().sprite.name);
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.Equal("Multiplier: 100x", Game.Procent1.text);
        Assert.Equal("Player", Setting.Chenge_nik[1].text);

        // Money text is refreshed each frame with dots between thousands, so 1234567 shows as
        // 1.234.567.
        Cases.money = 1234567;
        Frames(1);
        Assert.Equal("1.234.567", Cases.Money.text);
    }

    [Fact]
    public void FirstStartTakesTheSystemLanguageAndLaterStartsKeepIt()
    {
        foreach (string culture in new[] { "ru-RU", "uk-UA", "be-BY", "de-DE", "en-GB" })
        {
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            PlayerPrefs.DeleteAll();
            Restart();
            // Russian, Ukrainian and Belarusian cultures choose ru_RU, and the others choose
            // en_EN.
            string expected = culture == "de-DE" || culture == "en-GB" ? "en_EN" : "ru_RU";
            Assert.Equal(expected, PlayerPrefs.GetString("Language"));
            Assert.Equal(expected == "ru_RU" ? "Кейсы" : "Cases", Board.Button_left[0].text);
        }

        // Without DeleteAll the saved en_EN survives Restart despite the ru-RU culture.
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        Restart();
        Assert.Equal("Cases", Board.Button_left[0].text);
        Assert.Equal("Multiplier: 100x", Game.Procent1.text);
    }
}

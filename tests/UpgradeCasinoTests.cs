/*
 * Covers the upgrade and casino games through the Game component. Upgrade tests place one item in
 * the inventory, pick it with a simulated click and set a chance. They then run Upgrate_button for
 * 200 frames and check win_lose, the balance and the inventory lists. Casino tests stake with
 * Casino_rate and Casino_color, then either spin with Casino_split or settle a result at once with
 * Casino_getz_price.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeCasinoTests : SceneTest
{
    /// <summary>
    /// Keeps a known item, as Add_Invent keeps the last drop.
    /// </summary>
    void Keep(int number, int item)
    {
        // number indexes Case_Invent_All and item the entry whose Case_Cost gives the price.
        Cases.Nomer_array_invent = number;
        Cases.Nomer_array_invent_items = item;
        Cases.Add_Invent();
    }

    void ChooseForUpgrade(float chance)
    {
        Game.SelectUpgrate();
        // Clicking the first inventory entry chooses it, and two frames let the window update for
        // the chance.
        Click(Cases._Sell_itens_game[0], Game.OnMouseDown);
        Game.Chance(chance);
        Frames(2);
    }

    string Shown(int item)
    {
        return Game.select_items[item].GetComponent<Text>().text;
    }

    [Fact]
    public void AnUpgradeToTheTargetInTheWindowReplacesTheItem()
    {
        Cases.money = 1000;
        OpenCase(0);
        Cases.Add_Invent();
        // Case_Cost holds prices as strings, so the dropped item's price is parsed.
        int price = int.Parse(Cases.Case_Invent_All[0].Case_Cost[Cases._Nomer_array_invent_items[0]]);

        // At chance 0.5 the multiplier is 2x and the target lies between 2 and 2.25 times the
        // price. An item exists for it, so slot 2 shows a sprite and slot 4 stays hidden.
        ChooseForUpgrade(0.5f);
        Assert.Equal("Multiplier: 2x", Game.Procent1.text);
        Assert.Equal(price + "$", Shown(6));
        Assert.True(Game.select_items[2].activeSelf);
        Assert.False(Game.select_items[4].activeSelf);
        int target = int.Parse(Shown(7).TrimEnd('$'));
        Assert.InRange(target, 2 * price, 2.25 * price);
        Sprite targetSprite = Game.select_items[2].GetComponent<Image>().sprite;

        // A win keeps one entry, gives it the target's sprite and makes its Case_Cost equal the
        // target price. Colliders and the left buttons are enabled again.
        Game.Upgrate_button();
        Frames(200);
        Assert.Equal(1, Game.win_lose);
        Assert.Single(Cases._Sell_itens_game);
        Assert.Same(targetSprite, Cases._Sell_itens_game[0].transform.Find("Upgrade item").GetComponent<Image>().sprite);
        Assert.Equal(target + "$", Cases.Case_Invent_All[Cases._Nomer_array_invent[0]].Case_Cost[Cases._Nomer_array_invent_items[0]] + "$");
        Assert.True(Cases._Sell_itens_game[0].GetComponent<BoxCollider2D>().enabled);
        Assert.True(Board.Button_left[0].GetComponent<Button>().enabled);

        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.True(Game.SelectPanel[2].activeSelf);
        Assert.False(Game.SelectPanel[0].activeSelf);
    }

    [Fact]
    public void WithNoItemInTheWindowAWinPaysCashForTheItem()
    {
        // Item 14 of case 17 at 0.99 has no target item, so slot 4 offers 121212 in cash. The win
        // adds that to 20 and empties the inventory.
        Keep(17, 14);
        ChooseForUpgrade(0.99f);
        Assert.False(Game.select_items[2].activeSelf);
        Assert.True(Game.select_items[4].activeSelf);
        Assert.Equal("121212$", Shown(5));

        Game.Upgrate_button();
        Frames(200);
        Assert.Equal(1, Game.win_lose);
        Assert.Equal(20 + 121212, Cases.money);
        Assert.Empty(Cases._Nomer_array_invent);
        Assert.Empty(Cases._Sell_itens_invent);
    }

    [Fact]
    public void ALostUpgradeOnlyRemovesTheItem()
    {
        // At 0.01 the target is 60000. Losing removes the item and Select_item's children and
        // leaves money at 20.
        Keep(0, 14);
        ChooseForUpgrade(0.01f);
        Assert.Equal("60000$", Shown(7));

        Game.Upgrate_button();
        Frames(200);
        Assert.Equal(0, Game.win_lose);
        Assert.Equal(20, Cases.money);
        Assert.Empty(Cases._Nomer_array_invent);
        Assert.Empty(Cases._Sell_itens_game);
        Assert.Equal(0, Cases.Select_item.transform.childCount);
    }

    [Fact]
    public void TheWheelStopsOnANumberThatPaysItsColourAndThenResets()
    {
        Cases.money = 1000;
        Game.SelectCasino();
        // Splitting with no stake starts no animation.
        Game.Casino_split();
        Assert.False(Game.Casino_anim);

        // With 100 on colour 0, the number in the cell nearest x = 0 decides after 600 frames.
        // Numbers 1 to 7 leave 1100, and other numbers leave 900.
        Game.Casino_rate(100);
        Game.Casino_color(0);
        Assert.Equal("100$", Game.Casino_text[1].GetComponent<Text>().text);
        Game.Casino_split();
        Frames(600);
        Assert.False(Game.Casino_anim);
        Transform wheel = Game.Casino_text[4].transform;
        Transform cell = Enumerable.Range(0, wheel.childCount).Select(wheel.GetChild).First(c => System.Math.Abs(c.position.x) <= 1);
        int number = int.Parse(cell.Find(cell.name).GetComponent<Text>().text);
        Assert.True(Game.Casino_text[5].activeSelf);
        Assert.Equal(number >= 1 && number <= 7 ? 1100 : 900, Cases.money);

        // casino_anim resets the round on the next frame: the panel hides, the wheel returns to
        // 1406.478, stakes read zero and the button works again.
        Game.casino_anim = true;
        Frames(1);
        Assert.False(Game.Casino_text[5].activeSelf);
        Assert.Equal(1406.478f, wheel.localPosition.x);
        Assert.Equal("0$", Game.Casino_text[1].GetComponent<Text>().text);
        Assert.Equal("0", Game.Casino_text[0].GetComponent<InputField>().text);
        Assert.True(Game.Casino_button[0].GetComponent<Button>().enabled);
    }

    [Fact]
    public void TheCasinoPaysThePayoutLessEverythingStaked()
    {
        Cases.money = 1000;
        Game.SelectCasino();
        // Stakes are 100 on colour 0 and 50 on colour 1. Casino_getz_price adds its first argument
        // times the stake on the colour given second, less all stakes: 2 × 100 − 150 gives 1050,
        // then 2 × 50 − 150 gives 1000.
        Game.Casino_rate(100);
        Game.Casino_color(0);
        Game.Casino_rate(50);
        Game.Casino_color(1);
        Game.Casino_getz_price(2, 0);
        Assert.Equal(1050, Cases.money);
        Assert.Equal("Win", Game.Casino_text[6].GetComponent<Text>().text);
        Assert.Equal("+150$", Game.Casino_text[7].GetComponent<Text>().text);

        Game.Casino_getz_price(2, 1);
        Assert.Equal(1000, Cases.money);
        Assert.Equal("-50$", Game.Casino_text[7].GetComponent<Text>().text);

        // After clearing, only 10 on colour 2 counts. 14 × 10 − 10 adds 130, and colour 0 now
        // yields 0 − 10, a loss.
        Game.Clear_casi_input();
        Game.Casino_rate(10);
        Game.Casino_color(2);
        Game.Casino_getz_price(14, 2);
        Assert.Equal(1130, Cases.money);
        Game.Casino_getz_price(2, 0);
        Assert.Equal(1120, Cases.money);
        Assert.Equal("Lose", Game.Casino_text[6].GetComponent<Text>().text);
    }
}

/*
 * Checks the case flow from end to end. Picking a case fills its panel, and opening one charges
 * its price and stops the roulette on the drawn item. The drop is then kept in two inventory views
 * or sold, instant opening stops after fifty a day, and spins draw every item of a case and no
 * other. The tests call the scripts' public methods and fields directly and read results from
 * labels, images and active flags. Frames run wherever a script reacts in Update, such as to
 * Escape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CaseTests : SceneTest
{
    [Fact]
    public void SelectingACaseShowsItAndBackReturnsToItsList()
    {
        // Index 3 shows as Case 4 because indices count from zero and labels from one. Its 12
        // items are the icons that turn on, and the twelfth (index 11) is Item 4.12 at 800$.
        Cases.Case_Select(3);
        Frames(1);
        Assert.True(Cases.Panel_Case.activeSelf);
        Assert.False(Cases.Panel_Selected.activeSelf);
        Assert.Equal("Case 4", Cases._Case_Selected_TEXT.text);
        Assert.Equal("Case 4", main.GetComponent<ChangeLanguage>().Name_case.text);
        Assert.Equal("200$", Cases._Case_Selected_COST.text);
        Assert.Equal(12, Cases._Case_Invent_Icon.Count(icon => icon.activeSelf));
        Assert.Equal("Item 4.12", Cases._Case_Invent[11].GetComponent<Image>().sprite.name);
        Assert.Equal("800$", Cases._Case_Invent_Text[11].text);
        Cases.Case_Select_Back();
        Assert.True(Cases.Panel_Selected.activeSelf);
        Assert.False(Cases.Panel_Case.activeSelf);

        // Case 15, reached from menu 8, shows no price; ProfileTests names it the free case.
        Board.Top_button(8);
        Cases.Case_Select(15);
        Assert.Equal("", Cases._Case_Selected_COST.text);
        // Escape is held for one frame only, so a frame must run for Update to see it. It leads
        // back to Panel_Selected_cs_go, not to Panel_Selected as Case_Select_Back did.
        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.True(Cases.Panel_Selected_cs_go.activeSelf);
        Assert.False(Cases.Panel_Case.activeSelf);
    }

    [Fact]
    public void OpeningACaseChargesItAndTheRouletteStopsOnTheDrop()
    {
        // Case 0 costs 50, so 1000 becomes 950; the open also adds 5 experience and counts once in
        // Progress_counter[1].
        Cases.money = 1000;
        OpenCase(0);

        Assert.Equal(950, Cases.money);
        Assert.Equal(5, Cases.xpLevel);
        Assert.Equal(1, Cases.Progress_counter[1]);
        Assert.True(Cases.DropPanal.activeSelf);
        // The inventory menu button stays disabled while the drop panel is up.
        Assert.False(Board.Button_left[1].GetComponent<Button>().enabled);
        // The slot that stopped in the centre is the one within 0.75 of x = 0; its inner image,
        // found by the slot's own name, must show the drop.
        GameObject slot = Cases._Case_Ruletka_Icon.First(s => Math.Abs(s.transform.position.x) <= 0.75f);
        Assert.Same(slot.transform.Find(slot.name).GetComponent<Image>().sprite, Cases.Drop_Invent.sprite);
        // Case_Invent and Case_Cost are parallel arrays, so the drop's sprite index k gives both
        // the label Item 1.(k+1) and the price.
        int item = Array.FindIndex(Cases.Case_Invent_All[0].Case_Invent, s => s.name == Cases.Drop_Invent.sprite.name);
        Assert.Equal("Item 1." + (item + 1), Cases.Case_obtained_button.text);
        Assert.Equal(Cases.Case_Invent_All[0].Case_Cost[item] + "$", Cases.Cost_Item.text);

        Cases.Add_Invent();
        // 49 is one short of case 0's price, so Case_Opened refuses: the money stays and
        // _Case_Opened is not set.
        Cases.money = 49;
        Cases.Case_Opened();
        Assert.Equal(49, Cases.money);
        Assert.False(Case_all._Case_Opened);
    }

    [Fact]
    public void TheDropIsKeptInBothInventoryViewsOrSold()
    {
        Cases.money = 1000;
        OpenCase(0);
        int item = Cases.Nomer_array_invent_items;
        // Keeping appends the case number to _Nomer_array_invent and the item index to
        // _Nomer_array_invent_items. It builds one entry under Invent_panel, with the sprite at
        // Item/Item and the price at Price, and one under Select_item.
        Cases.Add_Invent();

        Assert.Equal(new[] { 0 }, Cases._Nomer_array_invent);
        Assert.Equal(new[] { item }, Cases._Nomer_array_invent_items);
        Transform kept = Cases._Sell_itens_invent.Single().transform;
        Assert.Same(Cases.Invent_panel.transform, kept.parent);
        Assert.Same(Cases.Case_Invent_All[0].Case_Invent[item], kept.Find("Item").Find("Item").GetComponent<Image>().sprite);
        Assert.Equal(Cases.Case_Invent_All[0].Case_Cost[item] + "$", kept.Find("Price").GetComponent<Text>().text);
        Assert.Same(Cases.Select_item.transform, Cases._Sell_itens_game.Single().transform.parent);
        Assert.True(Board.Button_left[1].GetComponent<Button>().enabled);
        Assert.False(Cases.DropPanal.activeSelf);

        OpenCase(0);
        long money = Cases.money;
        // COST holds the drop's price as text; selling adds it to money and to Progress_counter[4]
        // and keeps nothing.
        int price = int.Parse(Cases.COST);
        Cases.Sell_Item();
        Assert.Equal(money + price, Cases.money);
        Assert.Equal(price, Cases.Progress_counter[4]);
        Assert.Single(Cases._Sell_itens_invent);
        Assert.True(Board.Button_left[1].GetComponent<Button>().enabled);
    }

    [Fact]
    public void InstantOpeningChargesAndStopsAfterFiftyADay()
    {
        Cases.money = 100000;
        Cases.Case_Select(0);
        Cases.Open_Immediately();
        // Instant opening charges the same 50 but adds only 3 experience, against 5 through the
        // roulette.
        Assert.Equal(99950, Cases.money);
        Assert.Equal(3, Cases.xpLevel);
        Assert.True(Cases.DropPanal.activeSelf);
        Assert.Contains(Cases.Drop_Invent.sprite, Cases._Case_Ruletka.Take(20).Select(slot => slot.GetComponent<Image>().sprite));
        Assert.Equal(Cases.Case_Invent_All[0].Case_Invent[Cases.Nomer_array_invent_items].name, Cases.Drop_Invent.sprite.name);
        Cases.Add_Invent();
        // One open plus 49 more keeps 50 items, the daily limit, so the next open shows
        // Panel_Caution and charges nothing.
        OpenInstantly(0, 49);
        long money = Cases.money;

        Cases.Open_Immediately();
        Assert.True(Cases.Panel_Caution.activeSelf);
        Assert.Equal(money, Cases.money);
        Assert.Equal(50, Cases._Sell_itens_invent.Count);
        Cases.Close_Caution();
        Assert.False(Cases.Panel_Caution.activeSelf);

        // The limit survives a pause save and a restart on the same day; only a LastDate of
        // yesterday, in the long date format, lets an open charge 50 again.
        Cases.OnApplicationPause(true);
        Restart();
        Cases.Open_Immediately();
        Assert.True(Cases.Panel_Caution.activeSelf);
        Assert.Equal(money, Cases.money);

        PlayerPrefs.SetString("LastDate", DateTime.Now.AddDays(-1).ToLongDateString());
        Restart();
        Cases.Open_Immediately();
        Assert.Equal(money - 50, Cases.money);
    }

    [Fact]
    public void AnItemClickedInTheInventoryIsSoldFromBothViews()
    {
        Cases.money = 100000;
        OpenInstantly(0, 1);
        OpenInstantly(17, 1);
        int item = Cases._Nomer_array_invent_items[1];

        // Items of cases 0 and 17 sit at positions 0 and 1. Sell_Panel_Invent entries 0, 1 and 3
        // are the panel, the image and the name label.
        Click(Cases._Sell_itens_invent[1], Cases.OnMouseDown);
        Assert.True(Cases.Sell_Panel_Invent[0].activeSelf);
        Assert.Same(Cases.Case_Invent_All[17].Case_Invent[item], Cases.Sell_Panel_Invent[1].GetComponent<Image>().sprite);
        Assert.Equal("Item 18." + (item + 1), Cases.Sell_Panel_Invent[3].GetComponent<Text>().text);
        long money = Cases.money;
        // Selling pays that item's Case_Cost and removes it from both views and both lists,
        // leaving only the case 0 item.
        Cases.Sell_item_Invent();
        Assert.Equal(money + int.Parse(Cases.Case_Invent_All[17].Case_Cost[item]), Cases.money);
        Assert.Equal(new[] { 0 }, Cases._Nomer_array_invent);
        Assert.Equal(1, Cases.Invent_panel.transform.childCount);
        Assert.Equal(1, Cases.Select_item.transform.childCount);
        Assert.False(Cases.Sell_Panel_Invent[0].activeSelf);

        Click(Cases._Sell_itens_invent[0], Cases.OnMouseDown);
        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.False(Cases.Sell_Panel_Invent[0].activeSelf);
        Assert.Single(Cases._Sell_itens_invent);

        // With ten more case 0 items, the last entry sharing the first one's item index is a
        // duplicate. Selling it must remove the tapped entry, not the first match, and keep
        // Invent_panel's children in list order: 11 − 1 = 10.
        OpenInstantly(0, 10);
        int copy = Cases._Nomer_array_invent_items.FindLastIndex(x => x == Cases._Nomer_array_invent_items[0]);
        GameObject first = Cases._Sell_itens_invent[0];
        GameObject tapped = Cases._Sell_itens_invent[copy];
        Click(tapped, Cases.OnMouseDown);
        Cases.Sell_item_Invent();
        Assert.Equal(10, Cases._Nomer_array_invent.Count);
        Assert.Contains(first, Cases._Sell_itens_invent);
        Assert.DoesNotContain(tapped, Cases._Sell_itens_invent);
        Assert.Equal(Cases._Sell_itens_invent, Enumerable.Range(0, 10).Select(i => Cases.Invent_panel.transform.GetChild(i).gameObject));
    }

    [Fact]
    public void RouletteDrawsCoverTheCasesTiersAndNothingBeyond()
    {
        // Cases 3, 4, 9 and 0 hold 12, 14, 14 and 15 items. Fifty spins must draw every index from
        // 0 to count − 1; a sprite from outside the case gives −1 and fails the check.
        foreach ((int number, int items) in new[] { (3, 12), (4, 14), (9, 14), (0, 15) })
        {
            Cases.Case_Select(number);
            HashSet<int> drawn = new HashSet<int>();
            for (int spin = 0; spin < 50; spin++)
            {
                Cases.Roulet_case1();
                foreach (GameObject slot in Cases._Case_Ruletka)
                {
                    drawn.Add(Array.FindIndex(Cases.Case_Invent_All[number].Case_Invent, s => s.name == slot.GetComponent<Image>().sprite.name));
                }
            }
            Assert.Equal(Enumerable.Range(0, items), drawn.OrderBy(i => i));
        }
    }
}

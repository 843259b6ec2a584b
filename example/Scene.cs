// The game's scene, built in code as Unity would load it: the main object with every script, the
// objects that their inspector fields point at, the case catalogue with blank placeholder sprites,
// the roulette, the casino wheel, the inventory prefabs and the avatars. The host and the tests load it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

/// <summary>
/// Holds the one scene that Load builds; every call replaces canvas and main with new objects.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The roots of the scene: everything on screen lies under the canvas, 100 units to a world unit.
    /// </summary>
    public static Transform canvas;
    /// <summary>
    /// The object every script sits on; it has no parent, so the host's listing of the canvas never
    /// includes it.
    /// </summary>
    public static GameObject main;

    /// <summary>
    /// The scripts' static fields as the program's start left them.
    /// </summary>
    static Dictionary<FieldInfo, object> statics;

    /// <summary>
    /// Opening prices; case 15 is the free case. Item prices are the case's price (100 for the free
    /// case) times the tier's factors.
    /// </summary>
    static readonly int[] casePrices = { 50, 100, 150, 200, 300, 400, 500, 750, 1000, 1500, 2000, 2500, 3000, 4000, 5000, 0, 7500, 10000 };
    /// <summary>
    /// Item i of a case costs the case's price times factor i, rounded: the first case at 50 gives
    /// 10 for its first item and 600 for its fifteenth, the free case 20 to 1200. There are 15
    /// factors, one per item of the largest case.
    /// </summary>
    static readonly double[] itemFactors = { 0.2, 0.3, 0.4, 0.5, 0.6, 0.8, 1, 1.3, 1.6, 2, 3, 4, 5, 8, 12 };

    /// <summary>
    /// The wheel's numbers from left to right.
    /// </summary>
    static readonly int[] wheelNumbers = { 1, 8, 2, 9, 3, 10, 0, 4, 11, 5, 12, 6, 13, 7, 14 };

    /// <summary>
    /// A new start: forgets the last scene and the scripts' static values, builds the scene, then
    /// runs Awake and the first frame (Start and Update).
    /// </summary>
    public static GameObject Load()
    {
        // Order matters: the static fields are put back before Build, so the new scripts see the
        // values the first load saw, and Awake runs only after Build has filled every field the
        // scripts read.
        PlayerLoop.Reset();
        if (statics == null)
        {
            // Taken on the first Load only: every static field of the scripts' assembly except
            // constants and read-only fields, which can't change.
            statics = typeof(Case_all).Assembly.GetTypes()
                .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(field => !field.IsLiteral && !field.IsInitOnly)
                .ToDictionary(field => field, field => field.GetValue(null));
        }
        foreach (KeyValuePair<FieldInfo, object> field in statics)
        {
            // Arrays are cloned so a run that writes into an element leaves the saved array as it
            // was for the next Load; any other value goes back as the same instance, so a list or
            // object changed in place stays changed.
            field.Key.SetValue(null, field.Value is Array array ? array.Clone() : field.Value);
        }
        Build();
        PlayerLoop.Awake();
        PlayerLoop.Frame();
        return main;
    }

    /// <summary>
    /// A null parent makes a root object; the position is local, in the parent's units.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true, float x = 0, float y = 0)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent);
        obj.transform.localPosition = new Vector3(x, y, 0);
        obj.SetActive(active);
        return obj;
    }

    static T Obj<T>(string name, Transform parent) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static GameObject[] Objs(string name, int count, Transform parent, bool active = true)
    {
        // Copies are named by number: Objs("Panel", 3, ...) makes "Panel 0", "Panel 1" and "Panel
        // 2".
        return Enumerable.Range(0, count).Select(i => Obj(name + " " + i, parent, active)).ToArray();
    }

    static T[] Objs<T>(string name, int count, Transform parent) where T : Component, new()
    {
        return Objs(name, count, parent).Select(obj => obj.AddComponent<T>()).ToArray();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Obj<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// A clickable box: Image and BoxCollider2D, width by height units, centred at (x, y).
    /// </summary>
    static Image Box(string name, Transform parent, float x, float y, float width, float height)
    {
        GameObject obj = Obj(name, parent, true, x, y);
        obj.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return obj.AddComponent<Image>();
    }

    static SpriteAtlas Atlas(string name, params string[] sprites)
    {
        // Each sprite is a new Sprite with only its name set, so pictures are told apart by name
        // alone.
        return new SpriteAtlas { name = name, sprites = sprites.Select(s => new Sprite { name = s }).ToList() };
    }

    static void Build()
    {
        canvas = Obj("Canvas", null).transform;
        // Scaling the canvas by 0.01 makes 100 canvas units one world unit, so every position set
        // under it shrinks a hundredfold in world space.
        canvas.localScale = new Vector3(0.01f, 0.01f, 1);

        main = new GameObject("Main");
        main.AddComponent<AudioSource>();
        languageSysteam language = main.AddComponent<languageSysteam>();
        Case_all case_All = main.AddComponent<Case_all>();
        LeftBoard leftBoard = main.AddComponent<LeftBoard>();
        Setting setting = main.AddComponent<Setting>();
        Game game = main.AddComponent<Game>();
        Shop shop = main.AddComponent<Shop>();
        Proomo_code promo = main.AddComponent<Proomo_code>();
        TOP top = main.AddComponent<TOP>();
        SptitePacker packer = main.AddComponent<SptitePacker>();
        progress progress = main.AddComponent<progress>();
        ChangeLanguage change = main.AddComponent<ChangeLanguage>();
        PurchaseManager purchase = main.AddComponent<PurchaseManager>();
        language.game = game;

        // Catalogue: case 3 holds 12 items, cases 4 and 9 hold 14, the others 15.
        int cases = casePrices.Length;
        case_All.Case_Invent_All = new Prefab_Invent[cases];
        SpriteAtlas[] atlases = Enumerable.Range(0, 6).Select(i => Atlas("Atlas " + i)).ToArray();
        for (int c = 0; c < cases; c++)
        {
            // Both arrays of a case have this length: 12 for case 3, 14 for cases 4 and 9, 15 for
            // every other.
            int count = c == 3 ? 12 : c == 4 || c == 9 ? 14 : 15;
            // The free case, 15, opens for 0, but its items are priced as if it cost 100.
            int price = c == 15 ? 100 : casePrices[c];
            case_All.Case_Invent_All[c] = new Prefab_Invent
            {
                Case_Invent = Enumerable.Range(0, count).Select(i => new Sprite { name = "Item " + (c + 1) + "." + (i + 1) }).ToArray(),
                Case_Cost = Enumerable.Range(0, count).Select(i => Math.Round(price * itemFactors[i]).ToString()).ToArray()
            };
            // Cases 0 to 4 go to atlas 0, 5 to 10 to atlas 1, 11 to 15 to atlas 2 and 16 and 17 to
            // atlas 3; atlases 4 and 5 stay empty.
            SpriteAtlas atlas = atlases[c <= 4 ? 0 : c <= 10 ? 1 : c <= 15 ? 2 : 3];
            atlas.sprites.AddRange(case_All.Case_Invent_All[c].Case_Invent);
        }
        // Atlas 2 gets one extra sprite besides its items, added after all cases.
        atlases[2].sprites.Add(new Sprite { name = "иконка" });
        packer.m_atlas = atlases;
        // The case atlas names its sprites by case index, "0" to "17".
        packer.m_atlas_case = Atlas("Case atlas", Enumerable.Range(0, cases).Select(i => i.ToString()).ToArray());
        packer.progress = progress;
        // Names and prices of the 18 cases as text; the free case's price reads "0".
        case_All._Case_Selected_Text = Enumerable.Range(0, cases).Select(i => "Case " + (i + 1)).ToArray();
        case_All._Case_Selected_Cost = casePrices.Select(p => p.ToString()).ToArray();
        case_All.sv = new Save();
        case_All.sv1 = new Save1();
        case_All.sv2 = new Save();
        case_All.sv3 = new Save();
        case_All.sv4 = new Save();
        case_All.leftBoard = leftBoard;
        case_All.open_case_ass = new AudioClip { name = "Open" };
        // Three clips in this order: tick, button and drop.
        case_All.ass = new[] { new AudioClip { name = "Tick" }, new AudioClip { name = "Button" }, new AudioClip { name = "Drop" } };

        // Left menu, its panels and the level bar.
        Transform menu = Obj("Menu", canvas, true, -800, 0).transform;
        leftBoard.case_All = case_All;
        leftBoard.game = game;
        leftBoard.font = new[] { new Font { name = "Regular" }, new Font { name = "Bold" } };
        // The nine menu entries are Text labels that also carry a Button.
        leftBoard.Button_left = Objs<Text>("Menu button", 9, menu);
        foreach (Text button in leftBoard.Button_left)
        {
            button.gameObject.AddComponent<Button>();
        }
        leftBoard.Button_Top_icon = Objs("Menu light", 9, menu, false);
        leftBoard.Button_Top_Panel = Objs("Panel", 10, canvas, false);
        leftBoard.Panel_chenge = Objs("Menu panel", 6, canvas, false);
        // At start only the first of each group is active, so panel 0 with the first case list is
        // what shows.
        leftBoard.Button_Top_icon[0].SetActive(true);
        leftBoard.Button_Top_Panel[0].SetActive(true);
        leftBoard.Panel_chenge[0].SetActive(true);
        leftBoard.Slider1 = Obj<Slider>("Level bar", menu);
        leftBoard.leveltext = Label("Level", menu, "1");
        leftBoard.pamelLevell = Obj("Level up panel", canvas, false);

        // The two case lists: cases 0 to 8 on panel 0, 9 to 17 on panel 9.
        Transform list = Obj("Case list", leftBoard.Button_Top_Panel[0].transform).transform;
        Transform list2 = Obj("Case list 2", leftBoard.Button_Top_Panel[9].transform).transform;
        leftBoard.Scroll = list.gameObject;
        case_All.Panel_Selected = list.gameObject;
        case_All.Panel_Selected_cs_go = list2.gameObject;
        case_All._Case_Selected_Icon = new GameObject[cases];
        change.Open_button = new Text[cases];
        for (int c = 0; c < cases; c++)
        {
            // Cases 0 to 8 go to the first list and 9 to 17 to the second, which lies on panel 9;
            // a case's icon and open button share its index.
            Transform parent = c < 9 ? list : list2;
            case_All._Case_Selected_Icon[c] = Obj<Image>("Case icon " + c, parent).gameObject;
            change.Open_button[c] = Label("Open button " + c, parent);
        }

        // The chosen case: its picture, previews, buttons and the drop panel.
        Transform panel = Obj("Case panel", canvas, false).transform;
        case_All.Panel_Case = panel.gameObject;
        case_All._Case_Selected = Obj<Image>("Case picture", panel).gameObject;
        case_All._case_Selected_Icon = Obj("Case frame", panel);
        case_All._Case_Selected_ICON = Obj("Case icon", panel);
        case_All._Case_Selected_ICON2 = Obj("Case icon 2", panel);
        case_All._Case_Selected_TEXT = Label("Case name", panel);
        case_All._Case_Selected_COST = Label("Case price", panel);
        change.Name_case = Label("Case title", panel);
        case_All.Back_open = Obj("Open buttons", panel);
        case_All.Panel_Caution = Obj("Caution", panel, false);
        case_All.Scrool_Invent = Objs("Case items", 2, panel);
        Transform previews = case_All.Scrool_Invent[0].transform;
        // Fifteen preview slots, enough for the largest case; a case with fewer items leaves the
        // last ones unused.
        case_All._Case_Invent = Objs<Image>("Preview", 15, previews).Select(i => i.gameObject).ToArray();
        case_All._Case_Invent_Icon = Objs<Image>("Preview frame", 15, previews).Select(i => i.gameObject).ToArray();
        case_All._Case_Invent_Text = Objs<Text>("Preview price", 15, previews);
        Transform drop = Obj("Drop panel", canvas, false).transform;
        case_All.DropPanal = drop.gameObject;
        case_All.Drop_Invent = Obj<Image>("Drop", drop);
        case_All.Case_obtained_button = Label("Drop name", drop);
        case_All.Cost_Item = Label("Drop price", drop);

        // The roulette: 40 slots side by side on the strip; the slot that stops on x = 0 is the drop.
        case_All.ScroolPanal = Obj("Roulette", canvas, false);
        case_All.Scrool_Board = Obj("Roulette board", canvas, false);
        case_All.border = Obj("Roulette marker", canvas, false);
        case_All.scroolPanal = Obj("Roulette strip", case_All.ScroolPanal.transform, true, 3248f, -4.989992f);
        case_All.scroolPanal.AddComponent<scroll>();
        case_All._Case_Ruletka_Icon = new GameObject[40];
        case_All._Case_Ruletka = new GameObject[40];
        for (int i = 0; i < 40; i++)
        {
            // Slot i sits at 150·i − 4800 on the strip, so with the strip at 3248 slot 10 is at
            // −52 and slot 11 at 98 in the roulette's units; each slot is a 150 by 150 box, so
            // neighbours touch.
            Image slot = Box("Slot " + i, case_All.scroolPanal.transform, 150 * i - 4800, 0, 150, 150);
            case_All._Case_Ruletka_Icon[i] = slot.gameObject;
            // Each slot gets a child Image of the same name, kept in _Case_Ruletka at the slot's
            // index.
            case_All._Case_Ruletka[i] = Obj<Image>(slot.name, slot.transform).gameObject;
        }

        // Inventory: the two grids and the prefabs their items are copied from.
        case_All.Invent_panel = Obj("Inventory", canvas, true, 2000, 0);
        case_All.Select_item = Obj("Upgrade list", canvas, true, -4000, 0);
        foreach (GameObject grid in new[] { case_All.Invent_panel, case_All.Select_item })
        {
            // Both grids lay their items out in 150-unit cells, five to a row.
            GridLayoutGroup layout = grid.AddComponent<GridLayoutGroup>();
            layout.cellSize = new Vector2(150, 150);
            layout.constraintCount = 5;
        }
        // The prefabs are built under the canvas and then deactivated so they never show.
        // _Prefab_invent lists their parts: 0 the item box, 1 its picture inside a frame child, 2
        // its price, and 3 to 5 the same for the upgrade item.
        Image item = Box("Item", canvas, 0, 0, 100, 100);
        Transform frame = Obj("Item", item.transform).transform;
        Image upgradeItem = Box("Upgrade item", canvas, 0, 0, 100, 100);
        case_All._Prefab_invent = new[]
        {
            item.gameObject, Obj<Image>("Item", frame).gameObject, Label("Price", item.transform).gameObject,
            upgradeItem.gameObject, Obj<Image>("Upgrade item", upgradeItem.transform).gameObject, Label("Price", upgradeItem.transform).gameObject
        };
        item.gameObject.SetActive(false);
        upgradeItem.gameObject.SetActive(false);
        Transform sell = Obj("Sell panel", canvas, false).transform;
        // Sell panel parts by index: 0 the panel, 1 picture, 2 mask, 3 name and 4 price; the mask
        // object also gets an Image.
        case_All.Sell_Panel_Invent = new[]
        {
            sell.gameObject, Obj<Image>("Sell picture", sell).gameObject, Obj<RectMask2D>("Sell mask", sell).gameObject,
            Label("Sell name", sell).gameObject, Label("Sell price", sell).gameObject
        };
        case_All.Sell_Panel_Invent[2].AddComponent<Image>();

        case_All.Shopbuton = Objs("Shop button", 2, canvas);
        foreach (GameObject button in case_All.Shopbuton)
        {
            button.AddComponent<Button>();
        }
        case_All.Money = Label("Money", canvas);
        case_All.Panel_GooglPlay = Obj("Rating panel", canvas, false);
        case_All.Panel_Donat = Obj("Donation panel", canvas, false);

        // Upgrade (SelectPanel 0), casino (1, above the roulette) and the chooser (2).
        game.language = language;
        game.case_All = case_All;
        game.TOP = top;
        game.leftBoard = leftBoard;
        game.chengelang = new string[2];
        // SelectPanel 1, the casino, is raised to y = 400; all three start hidden.
        game.SelectPanel = new[] { Obj("Upgrade", canvas, false), Obj("Casino", canvas, false, 0, 400), Obj("Upgrade or casino", canvas, false) };
        Transform upgrade = game.SelectPanel[0].transform;
        // select_items by index: 0 source picture, 1 its empty marker, 2 target picture, 3 its
        // empty marker, 4 cash, 5 cash prize, 6 source price and 7 target price.
        game.select_items = new[]
        {
            Obj<Image>("Source", upgrade).gameObject, Obj("Source empty", upgrade), Obj<Image>("Target", upgrade).gameObject,
            Obj("Target empty", upgrade), Obj("Cash", upgrade), Label("Cash prize", upgrade).gameObject,
            Label("Source price", upgrade).gameObject, Label("Target price", upgrade).gameObject
        };
        game.Win_lose = new[]
        {
            Obj<Image>("Ring", upgrade).gameObject, Obj<Image>("Ring 2", upgrade).gameObject, Obj<Slider>("Chance slider", upgrade).gameObject,
            Label("Result", upgrade).gameObject, Obj<Image>("Ring 3", upgrade).gameObject, Obj<Image>("Ring 4", upgrade).gameObject
        };
        // The result label, Win_lose 3, starts hidden.
        game.Win_lose[3].SetActive(false);
        game.Procent = Label("Chance", upgrade);
        game.Procent1 = Label("Multiplier", upgrade);
        game.Chanse = Label("Chance input", upgrade);
        game.Animation11 = Obj<Animator>("Spinner", upgrade);
        game._winLose = new[] { new Sprite { name = "Win" }, new Sprite { name = "Lose" } };
        Transform casino = game.SelectPanel[1].transform;
        InputField bet = Obj<InputField>("Bet", casino);
        bet.text = "0";
        GameObject wheel = Obj("Wheel", casino, true, 1406.478f, 0);
        wheel.AddComponent<Casino>().game = game;
        for (int k = 0; k < wheelNumbers.Length; k++)
        {
            // Cell k sits at local x 200·k, so neighbouring 200-wide cells touch; with the wheel
            // at 1406.478, cell 0's centre lies there in the casino's units and cell 1's at
            // 1606.478.
            Box("Cell " + k, wheel.transform, 200 * k, 0, 200, 100);
            // GetChild(k) is the cell just added, since Box made it the wheel's kth child; its
            // label reads the number at k, so cell 6 shows 0.
            Label("Cell " + k, wheel.transform.GetChild(k), wheelNumbers[k].ToString());
        }
        // Casino_text by index: 0 the bet field, 1 to 3 three bet labels starting at "0$", 4 the
        // wheel, 5 the result panel, 6 outcome, 7 payout and 8 the outcome picture.
        game.Casino_text = new[]
        {
            bet.gameObject, Label("Bet 0", casino, "0$").gameObject, Label("Bet 1", casino, "0$").gameObject, Label("Bet 2", casino, "0$").gameObject,
            wheel, Obj("Casino result", casino, false), Label("Casino outcome", casino).gameObject, Label("Casino payout", casino).gameObject,
            Obj<Image>("Casino outcome picture", casino).gameObject
        };
        game.Casino_button = Objs("Casino button", 5, casino);
        foreach (GameObject button in game.Casino_button)
        {
            button.AddComponent<Button>();
        }

        // Profile and settings: nickname, avatars, totals, language flags and volume.
        Transform profile = Obj("Profile", canvas, true, 6000, 0).transform;
        setting.case_All = case_All;
        setting.language = language;
        setting.Chenge_nik = new[] { Label("Nickname input", profile), Label("Nickname", profile), Label("Nickname 2", profile) };
        setting.icon_setting = Objs("Language flag", 2, profile);
        setting.Panel_Icon = Objs("Avatar panel", 5, profile, false);
        // Of the five avatar panels only panel 4 starts active; the avatar grid is built in panel
        // 3, six to a row.
        setting.Panel_Icon[4].SetActive(true);
        setting.IconAvatar = Objs<Image>("Profile picture", 3, profile).Select(i => i.gameObject).ToArray();
        setting.Total = Objs<Text>("Total", 3, profile);
        setting._Border = Objs("Avatar border", 2, profile);
        setting.VolumeSlider = Obj<Slider>("Volume", profile);
        GridLayoutGroup avatars = setting.Panel_Icon[3].AddComponent<GridLayoutGroup>();
        avatars.cellSize = new Vector2(150, 150);
        avatars.constraintCount = 6;
        string[] avatarNames = Enumerable.Range(0, 24).Select(i => "Avatar " + i).ToArray();
        // The 24 clickable avatar boxes, the 24 sprites and the avatar atlas share the names
        // "Avatar 0" to "Avatar 23".
        setting.Icon_profile = avatarNames.Select(name => Box(name, setting.Panel_Icon[3].transform, 0, 0, 100, 100).gameObject).ToArray();
        setting._icon_Avatarka = avatarNames.Select(name => new Sprite { name = name }).ToArray();
        packer.m_avatarka = Atlas("Avatar atlas", avatarNames);

        // Tasks: cases opened (free, then any), money earned, and six tasks done.
        Transform tasks = Obj("Tasks", canvas).transform;
        progress.case_All = case_All;
        progress.All_progress = new[] { 10, 10, 50, 100, 500, 10000, 7 };
        progress.Prize_progress = new[] { 500, 500, 2500, 5000, 25000, 5000, 10000 };
        progress.Progrees_complit = Objs("Task done", 9, tasks, false);
        progress.Progress_icon = Objs("Task prize taken", 9, tasks, false);
        progress.Passed = Obj("Task announcement", canvas, false);

        // Labels in the language file.
        change.Left_board = leftBoard.Button_left;
        change._Balance = new[] { Label("Balance label", canvas) };
        change.Text_for_progress = new[] { Label("Play time label", profile) };
        change._Obtained = new[] { Label("Obtained label", drop) };
        change.Task_progress = Objs<Text>("Task", 7, tasks);
        change.Succes = Objs<Text>("Task completed label", 7, tasks);
        change.Take = Objs<Text>("Task take label", 7, tasks);
        change.Postavleno = new[] { Label("Bet placed label", casino) };
        change.Sell_button = Objs<Text>("Button label", 7, canvas);

        // Promo codes and the shop with its store products.
        promo.case_All = case_All;
        promo.language = language;
        // Both promo labels lie on panel 3.
        promo.InputTextPromo = Label("Promo input", leftBoard.Button_Top_Panel[3].transform);
        promo.Invalid_textPromo = Label("Promo message", leftBoard.Button_Top_Panel[3].transform);
        shop.case_All = case_All;
        shop.HeadText = Objs<Text>("Pack", 4, Obj("Shop", canvas).transform);
        // Ids and costs line up by index; the first four are packs, the fifth is no_ads.
        shop.id = new[] { "pack_2500", "pack_10000", "pack_25000", "pack_50000", "no_ads" };
        shop.cost = new long[] { 2500, 10000, 25000, 50000, 15000 };
        // The first four ids become the consumable products and no_ads the only non-consumable
        // one, so BuyConsumable(i) buys shop.id[i] for i from 0 to 3 and BuyNonConsumable(0) buys
        // no_ads.
        purchase.C_PRODUCTS = shop.id.Take(4).ToArray();
        purchase.NC_PRODUCTS = new[] { shop.id[4] };
    }
}

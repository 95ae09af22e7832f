// The engine's part for the two scripts: the game's scene, the prefabs of the family screen and of
// the fast-checkout popup as the inspector fills them, the main menu's open calls, and clicks as
// the event system delivers them. The game's logic is all in src/.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All static and shared. Build replaces the whole scene, and family, popup and effect point at the
/// objects of the last open or build, so only one scene is driven at a time.
/// </summary>
public static class Scene
{
    /// <summary>
    /// MainMenuOpens stores these in UICalledManager.OpenUIID and Show prints that field; the tests
    /// expect -1 again once a screen has closed.
    /// </summary>
    public const int FamilyScreenId = 1;
    public const int PopupId = 2;
    /// <summary>
    /// Set by the open and popup commands and null until then, which IsUp treats as not shown.
    /// </summary>
    public static UI_FamilySystem family;
    public static FastCahier popup;
    public static Transform effect;

    // A new scene on a device of that screen height and full screen mode, after its first frame.
    public static void Build(int height, int fullScreen)
    {
        EngineLoop.NewScene();
        Screen.width = 1080;
        Screen.height = height;
        Make<Camera>("Main Camera", null).transform.position = new Vector3(0, 0, -10);
        // Every component below is added and wired while this object is inactive. SetActive(true)
        // at the end activates them together, so their Awake methods, which set the static
        // instances and load the saved state, run once all fields are filled.
        GameObject scene = Make("Scene", null, false);
        Transform t = scene.transform;
        scene.AddComponent<GameData>();
        MarketManager market = scene.AddComponent<MarketManager>();
        market.IsFullScreen = fullScreen;
        market.FixScreenHeigit = 2000;
        market.EffectManager = Make("EffectManager", null).transform;
        FullScreenMaskManager mask = scene.AddComponent<FullScreenMaskManager>();
        // Both masks start inactive, so Show prints the mask as hidden until
        // FullScreenMaskManager.Show2 turns them on.
        mask.topMask = Make<Image>("MaskTop", t, false);
        mask.bottomMask = Make<Image>("MaskBottom", t, false);
        scene.AddComponent<Sound>().audioSource = scene.AddComponent<AudioSource>();
        scene.AddComponent<UICalledManager>();
        scene.AddComponent<AndroidTouch>();
        // Starts inactive; SetFastTrackCashierGoA switches it on, and Show prints its activeSelf.
        scene.AddComponent<UI_MainMenu>().fastTrackCashierGo = Make("FastTrackCashier", t, false);
        UI_ProfitBanner banner = scene.AddComponent<UI_ProfitBanner>();
        banner.cashText = Make<Text>("CashText", t);
        banner.diamondText = Make<Text>("DiamondText", t);
        scene.AddComponent<FormatChange>();
        scene.AddComponent<SDKManager>();
        // SpawnPool.Spawn hands out an inactive direct child with the asked name, so the effect
        // below must sit inactive right under this object.
        SpawnPool pool = Make<SpawnPool>("Pool", t);
        scene.AddComponent<VipCarManager>().Spawnpool = pool;
        // Inactive on purpose, because Spawn skips active children. Show finds the ParticleSystem
        // by the child name ScattersDiamond.
        effect = Make("ScattersDiamondShow", pool.transform, false).transform;
        Make<ParticleSystem>("ScattersDiamond", effect);
        Make<TextMeshPro>("Diamond", effect);
        scene.SetActive(true);
        EngineLoop.Step();
    }

    /// <summary>
    /// Names matter: Click finds buttons by paths such as FamilySystem/bt_shop, so renaming an
    /// object turns its command into a does-not-respond reply. A null parent makes a root object.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static T Make<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    // The main menu opens a screen only while it takes input, and takes the input away.
    static bool MainMenuOpens(int id)
    {
        // Fails while input is off. If the family screen is opened and then the popup with no back
        // in between, the popup gets the main menu does not respond reply.
        if (!AndroidTouch.Instance.IsCanControol)
        {
            return false;
        }
        UICalledManager.Instance.OpenUIID = id;
        AndroidTouch.Instance.IsCanControol = false;
        return true;
    }

    static string OpenFamily()
    {
        if (!MainMenuOpens(FamilyScreenId))
        {
            return "the main menu does not respond";
        }
        // The root stays inactive until every field below is set, so nothing on it is active with
        // empty references.
        GameObject root = Make("FamilySystem", null, false);
        Transform t = root.transform;
        UI_FamilySystem f = family = root.AddComponent<UI_FamilySystem>();
        // These children get only a name and no field here; bt_shop and bt_back are reached by
        // path through Click.
        foreach (string name in new[] { "Room", "Car", "Pool", "Man", "Green" })
        {
            Make<Image>(name, t);
        }
        // onClick is a plain Action, so this assignment replaces any listener rather than adding
        // one.
        Make<Button>("bt_shop", t).onClick = f.OpenShop;
        Make<Button>("bt_back", t).onClick = f.CloseFamilySystem;
        foreach (string name in new[] { "CashText", "DiamondText", "DiamondPerMinText" })
        {
            Make<Text>(name, t);
        }
        // The shop starts hidden, and while it is, its buttons are not active in the hierarchy.
        // Until shop has been clicked, closeshop and upgrade answer that the button does not
        // respond.
        f.shopGameObject = Make("Shop", t, false);
        Transform shop = f.shopGameObject.transform;
        Make<Button>("bt_close", shop).onClick = f.CloseShop;
        // Made in the order Role, Room, Pool, Car, Green, the index order of
        // GameData.familySystemGrade that the tests expect ([1,2,1,1,1] after upgrading Room).
        f.RoleButton = Upgrade(shop, "Role", out f.RoleCost);
        f.RoomButton = Upgrade(shop, "Room", out f.RoomCost);
        f.PoolButton = Upgrade(shop, "Pool", out f.PoolCost);
        f.CarButton = Upgrade(shop, "Car", out f.CarCost);
        f.GreenButton = Upgrade(shop, "Green", out f.GreenCost);
        // Six hidden icons per row; the tests expect as many shown as the row's grade, for example
        // 2 of RoleImage at grade 2.
        f.RoleImage = Icons(shop, "RoleImage");
        f.RoleImageWomen = Icons(shop, "RoleImageWomen");
        f.RoomImage = Icons(shop, "RoomImage");
        f.PoolImage = Icons(shop, "PoolImage");
        f.CarImage = Icons(shop, "CarImage");
        f.GreenImage = Icons(shop, "GreenImage");
        f.man = Make("man", shop, false);
        f.woman = Make("woman", shop, false);
        f.manObj = Make("manObj", shop, false);
        f.womanObj = Make("womanObj", shop, false);
        f.canUpdate = new Sprite { name = "canUpdate" };
        f.canNotUpdate = new Sprite { name = "canNotUpdate" };
        f.RoleManSprite = Blank("RoleMan");
        f.RoleWomenSprite = Blank("RoleWomen");
        // Collect carries its own Button and Double is its child, so double only works while
        // Collect is shown.
        f.canClick = Make("Collect", t, false);
        f.canClick.AddComponent<Button>().onClick = f.ClickAddDiamond;
        Make<Button>("Double", f.canClick.transform).onClick = f.GetTwoTimesProfit;
        f.canNotClick = Make("Countdown", t);
        f.durationTime = Make<Text>("DurationTime", f.canNotClick.transform);
        f.image1 = Make<Image>("image1", t);
        f.image2 = Make<Image>("image2", t);
        f.image3 = Make<Image>("image3", t);
        f.text1 = Make<Text>("text1", t);
        f.text2 = Make<Text>("text2", t);
        f.text3 = Make<Text>("text3", t);
        f.text4 = Make<Text>("text4", t);
        root.SetActive(true);
        return null;
    }

    static Button Upgrade(Transform shop, string name, out Text cost)
    {
        GameObject go = Make(name, shop);
        go.AddComponent<Image>();
        cost = Make<Text>("Cost", go.transform);
        Button button = go.AddComponent<Button>();
        // The lambda reads the static family field when clicked and passes the upgrade's own
        // object, so one handler serves all five buttons.
        button.onClick = () => family.Update(go);
        return button;
    }

    static Image[] Icons(Transform shop, string name)
    {
        // Range(1, 6) yields 1 to 6, giving name1 to name6.
        return Enumerable.Range(1, 6).Select(i => Make<Image>(name + i, shop, false)).ToArray();
    }

    static Sprite[] Blank(string name)
    {
        return Enumerable.Range(1, 6).Select(i => new Sprite { name = name + "/" + i }).ToArray();
    }

    static string OpenPopup()
    {
        if (!MainMenuOpens(PopupId))
        {
            return "the main menu does not respond";
        }
        GameObject root = Make("FastCahier", null, false);
        // The tests expect this backdrop disabled in full screen mode 2, where the masks are
        // shown, and enabled otherwise.
        root.AddComponent<Image>();
        popup = root.AddComponent<FastCahier>();
        Transform bg = Make("BG", root.transform).transform;
        Make<Button>("BT_nothanks", bg).onClick = popup.NoThanks;
        Make<Button>("BT_watchVideo", bg).onClick = popup.GetReward;
        root.SetActive(true);
        return null;
    }

    static string Click(string path)
    {
        GameObject target = GameObject.Find(path);
        Button button = target == null ? null : target.GetComponent<Button>();
        // Null means the click reached its listeners. A missing object or Button, a disabled
        // button and an inactive object all give the same reply.
        return button != null && button.Click() ? null : "the button " + path + " does not respond";
    }

    static bool IsUp(Component component)
    {
        return component != null && component.gameObject.activeInHierarchy;
    }

    // Runs one typed command, then one frame. Returns what the player is told, or null.
    public static string Do(string line)
    {
        // Extra spaces are dropped, so a blank line yields no words and falls to the unknown
        // command reply.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string reply = null;
        switch (words.Length == 0 ? "" : words[0])
        {
            case "open": reply = OpenFamily(); break;
            case "shop": reply = Click("FamilySystem/bt_shop"); break;
            case "closeshop": reply = Click("Shop/bt_close"); break;
            // ElementAtOrDefault keeps a bare upgrade from throwing; the name becomes null and the
            // path Shop/ names no upgrade.
            case "upgrade": reply = Click("Shop/" + words.ElementAtOrDefault(1)); break;
            case "collect": reply = Click("FamilySystem/Collect"); break;
            case "double": reply = Click("Collect/Double"); break;
            case "effect":
            case "effect2":
                // The effects are called directly, not through a button, so only the screen must
                // be shown. This check returns without stepping a frame.
                if (!IsUp(family))
                {
                    return "the family screen is not open";
                }
                (words[0] == "effect" ? (Action)family.GetMoneyEffect : family.GetMoneyEffect2)();
                break;
            case "back": reply = Click("FamilySystem/bt_back"); break;
            case "popup": reply = OpenPopup(); break;
            case "nothanks": reply = Click("BG/BT_nothanks"); break;
            case "watch": reply = Click("BG/BT_watchVideo"); break;
            // Runs that many seconds before the usual single step below. A missing or non-numeric
            // number throws, and Program prints the exception.
            case "wait": EngineLoop.Run(float.Parse(words[1])); break;
            // Returns at once, so no frame is stepped.
            default: return "unknown command: " + line;
        }
        // One frame after every handled command, so Show includes what that frame's updates did,
        // such as the banner texts.
        EngineLoop.Step();
        return reply;
    }

    // What the player sees.
    public static string Show()
    {
        GameData data = GameData.instance;
        Image mask = FullScreenMaskManager.Instance.topMask;
        UI_FamilySystem f = family;
        string s = "cash " + UI_ProfitBanner.instance.cashText.text + " | diamonds " + UI_ProfitBanner.instance.diamondText.text
            + " | grades " + string.Join(" ", data.familySystemGrade) + " | OpenUIID " + UICalledManager.Instance.OpenUIID
            + " | input " + (AndroidTouch.Instance.IsCanControol ? "on" : "off") + " | mask " + (IsUp(mask) ? "shown " + mask.color : "hidden")
            + "\nfast-track cashier owned " + data.fastTrackCashier + ", on the main menu " + UI_MainMenu.Instance.fastTrackCashierGo.activeSelf
            + ", counter " + data.UmengFastCashierNum + "\n";
        if (IsUp(f))
        {
            // Sprite names lose the Texture/UI/FamilySystem/ prefix, so Room at grade 2 prints as
            // MainSprite/Room/2 and the man as RoleMan/1.
            s += "family screen: gems/min " + f.DiamondPerMinText.text + " | wait " + f.durationTime.text + " | " + (f.canClick.activeSelf ? "collect" : "countdown")
                + " shows\n  pictures " + string.Join(" ", new[] { f.Man, f.Room, f.Pool, f.Car, f.Green }.Select(i => i.sprite.name.Replace("Texture/UI/FamilySystem/", "")))
                + " | y: buttons " + f.bt_Shop.transform.position.y + " " + f.bt_Back.transform.position.y + ", shop " + f.shopGameObject.transform.position.y
                + ", images and texts " + f.image1.transform.position.y + " " + f.text4.transform.position.y + "\n";
        }
        // Needs both the screen in the hierarchy and the shop's own flag, because the shop keeps
        // activeSelf while the screen is closed.
        if (IsUp(f) && f.shopGameObject.activeSelf)
        {
            // Prints one count of shown icons per row, then each cost with its upgrade's name and
            // whether that Button is enabled, for example Room 1.00K on.
            s += "shop: figure " + (f.man.activeSelf ? "man" : "woman") + " | icons " + string.Join(" ", new[] { f.RoleImage, f.RoleImageWomen, f.RoomImage, f.PoolImage, f.CarImage, f.GreenImage }
                .Select(icons => icons.Count(i => i.gameObject.activeSelf))) + "\n  upgrades " + string.Join(", ", new[] { f.RoleCost, f.RoomCost, f.PoolCost, f.CarCost, f.GreenCost }
                .Select(t => t.transform.parent.gameObject.name + " " + t.text + (t.transform.parent.GetComponent<Button>().enabled ? " on" : " off"))) + "\n";
        }
        if (IsUp(popup))
        {
            s += "popup up, backdrop " + (popup.GetComponent<Image>().enabled ? "shown" : "hidden") + "\n";
        }
        // The tests expect the effect under EffectManager while it is shown, and back inactive
        // under the pool after wait 2.
        if (effect.gameObject.activeSelf)
        {
            s += "effect up under " + effect.parent.gameObject.name + " at " + effect.position
                + (effect.Find("ScattersDiamond").GetComponent<ParticleSystem>().isPlaying ? ", particles playing\n" : "\n");
        }
        return s;
    }
}

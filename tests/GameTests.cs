/*
 * Drives the scene the way the console program does, through Scene.Build and Scene.Do, and then
 * checks GameData, PlayerPrefs and the screen's fields. Begin writes the saved text before
 * building, Open then opens the family screen, and Printed captures what one command logs. Many
 * expected numbers follow from the profit table 0,3,4,5,6,7,8,0 by grade and from the price list
 * in GameData.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene is shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from its own saved state, written as README.md shows, and a new scene, built
/// and clicked as the example does it.
/// </summary>
public class GameTests
{
    static UI_FamilySystem Family
    {
        get { return Scene.family; }
    }

    static GameData Data
    {
        get { return GameData.instance; }
    }

    /// <summary>
    /// Every test builds at height 2400. The saved text holds one key=value per line, as the Cash
    /// and FamilySystemGrade test shows.
    /// </summary>
    static void Begin(string saved, int fullScreen = 0)
    {
        File.WriteAllText("PlayerPrefs.txt", saved);
        Scene.Build(2400, fullScreen);
    }

    static void Open(string saved)
    {
        Begin(saved);
        Assert.Null(Scene.Do("open"));
    }

    /// <summary>
    /// Uses activeInHierarchy, so an object under a hidden parent counts as not shown.
    /// </summary>
    static bool Up(GameObject go)
    {
        return go.activeInHierarchy;
    }

    static string Printed(string command)
    {
        // Console.Out is put back in finally, so a failing command does not leave later tests
        // writing into this buffer.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Assert.Null(Scene.Do(command));
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    [Fact]
    public void OpenShowsBannerIncomePicturesCostsAndCollect()
    {
        // 1500 has four digits, so the unit is (4-1)/3 = 1 and the hundredths are 1500*100/1000 =
        // 150, printed as 1.50K.
        Open("Cash=1500");
        Assert.Equal("1.50K", Family.CashText.text);
        // Five grades of 1 at 3 gems each give 15 per minute.
        Assert.Equal("15", Family.DiamondPerMinText.text);
        Assert.Equal("RoleMan/1", Family.Man.sprite.name);
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Green/1", Family.Green.sprite.name);
        // Grade 1 costs familySystemShopCost[0] = 1000, shown as 1.00K.
        Assert.Equal("1.00K", Family.RoomCost.text);
        Assert.True(Up(Family.canClick));
    }

    [Fact]
    public void WaitCountsDownASecondAtATimeToCollect()
    {
        // Starts with 3 seconds saved. After 1 second the clock shows 2 and collect stays hidden;
        // after 2 more it reaches 0.
        Open("FamilyTime=3");
        Scene.Do("wait 1");
        Assert.Equal("00分02秒", Family.durationTime.text);
        Assert.False(Up(Family.canClick));
        Scene.Do("wait 2");
        Assert.True(Up(Family.canClick) && !Up(Family.canNotClick));
    }

    [Fact]
    public void ShopOpensWithFigureIconsAndCosts()
    {
        Open("FamilySystemGrade=[2,1,1,1,3]");
        Scene.Do("shop");
        Assert.True(Up(Family.man) && Up(Family.manObj) && !Up(Family.woman));
        Assert.Equal(2, Family.RoleImage.Count(i => Up(i.gameObject)));
        Assert.Equal(3, Family.GreenImage.Count(i => Up(i.gameObject)));
        // Green at grade 3 costs the third price, 20000.
        Assert.Equal("20.00K", Family.GreenCost.text);
    }

    [Fact]
    public void UpgradeChargesRaisesSavesAndRedraws()
    {
        // The cash is exactly the Room price, so the upgrade leaves 0 and income rises from 15 to
        // 3*4+4 = 16. Role then costs 1000 with no cash left, so its button is disabled and the
        // click fails.
        Open("Cash=1000");
        Scene.Do("shop");
        Assert.Null(Scene.Do("upgrade Room"));
        Assert.Equal(0, Data.Cash);
        Assert.Equal("[1,2,1,1,1]", PlayerPrefs.GetString("FamilySystemGrade", ""));
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Room/2", Family.Room.sprite.name);
        Assert.Equal("16", Family.DiamondPerMinText.text);
        Assert.NotNull(Scene.Do("upgrade Role"));
        Assert.Equal(1, Data.familySystemGrade[0]);
    }

    [Fact]
    public void CloseShopHidesThePanel()
    {
        Open("");
        Scene.Do("shop");
        Scene.Do("closeshop");
        Assert.False(Up(Family.shopGameObject));
    }

    [Fact]
    public void CollectPaysATwelfthAndRestartsTheWait()
    {
        // 15 per minute / 12 = 1 diamond in integer division. The wait restarts at 3600 seconds,
        // shown as 60 minutes.
        Open("");
        Scene.Do("collect");
        Assert.Equal(1, Data.Diamond);
        Assert.Equal(3600, PlayerPrefs.GetInt("FamilyTime", 0));
        Assert.Equal("60分00秒", Family.durationTime.text);
        Assert.True(Up(Family.canNotClick));
    }

    [Fact]
    public void DoubleAfterTheVideoPaysTwoCollects()
    {
        // Grade 6 pays 8, so 5*8 = 40 per minute and 40/12 = 3 per collect. The video reward pays
        // one collect and ClickAddDiamond pays another, 6 in all.
        Open("FamilySystemGrade=[6,6,6,6,6]");
        Scene.Do("double");
        Assert.Equal(6, Data.Diamond);
        Assert.Equal(3600, Data.time);
    }

    [Fact]
    public void EachDiamondEffectComesUpAndGoesBackToThePool()
    {
        Open("");
        foreach (string command in new[] { "effect", "effect2" })
        {
            Scene.Do(command);
            Assert.Same(MarketManager.Instance.EffectManager, Scene.effect.parent);
            // The same point as the Main Camera that Build places.
            Assert.Equal("(0, 0, -10)", Scene.effect.position.ToString());
            Assert.True(Scene.effect.Find("ScattersDiamond").GetComponent<ParticleSystem>().isPlaying);
            Scene.Do("wait 2");
            Assert.False(Scene.effect.gameObject.activeSelf);
            Assert.Same(VipCarManager.Instance.Spawnpool.transform, Scene.effect.parent);
        }
    }

    [Fact]
    public void BackGivesInputBackAndRemovesTheScreen()
    {
        Open("");
        Scene.Do("back");
        Assert.Equal(-1, UICalledManager.Instance.OpenUIID);
        Assert.True(AndroidTouch.Instance.IsCanControol);
        Assert.False(Up(Family.gameObject));
    }

    [Fact]
    public void PopupMasksOnlyInFullScreenMode2()
    {
        Begin("", 2);
        Scene.Do("popup");
        Assert.False(Scene.popup.GetComponent<Image>().enabled);
        Assert.True(Up(FullScreenMaskManager.Instance.topMask.gameObject) && Up(FullScreenMaskManager.Instance.bottomMask.gameObject));
        Assert.Equal("#1614146B", FullScreenMaskManager.Instance.bottomMask.color.ToString());
        Begin("", 1);
        Scene.Do("popup");
        Assert.True(Scene.popup.GetComponent<Image>().enabled);
        Assert.False(Up(FullScreenMaskManager.Instance.topMask.gameObject));
    }

    [Fact]
    public void NoThanksClosesThePopup()
    {
        Begin("", 2);
        Scene.Do("popup");
        Assert.Contains("audio: Sound/8", Printed("nothanks"));
        Assert.Equal(-1, UICalledManager.Instance.OpenUIID);
        Assert.True(AndroidTouch.Instance.IsCanControol);
        Assert.False(Up(FullScreenMaskManager.Instance.topMask.gameObject));
        Assert.False(Up(Scene.popup.gameObject));
    }

    [Fact]
    public void WatchGivesTheFastTrackCashierAndReportsTheNewCount()
    {
        // Count 4 becomes 5, and that new value is what the analytics event reports.
        Begin("UmengFastCashierNum=4");
        Scene.Do("popup");
        Assert.Contains("analytics: event 2 = 5", Printed("watch"));
        Assert.True(Data.fastTrackCashier);
        Assert.True(Up(UI_MainMenu.Instance.fastTrackCashierGo));
        Assert.Equal(5, PlayerPrefs.GetInt("UmengFastCashierNum", 0));
        Assert.False(Up(Scene.popup.gameObject));
    }

    [Fact]
    public void SecondStartReadsWhatTheFirstSaved()
    {
        // Afterwards Car (index 3) is at 2, cash is 1500 - 1000 = 500, collect has paid one
        // diamond at 15/12, the counter is 1 and the cashier is owned. The rebuild must read all
        // of this back from what was saved.
        Open("Cash=1500");
        foreach (string command in new[] { "shop", "upgrade Car", "collect", "back", "popup", "watch" })
        {
            Assert.Null(Scene.Do(command));
        }
        Scene.Build(2400, 0);
        Assert.Equal(new[] { 1, 1, 1, 2, 1 }, Data.familySystemGrade);
        Assert.Equal(3600, Data.time);
        Assert.Equal(500, Data.Cash);
        Assert.Equal(1, Data.Diamond);
        Assert.Equal(1, Data.UmengFastCashierNum);
        Assert.True(Data.fastTrackCashier);
    }

    [Fact]
    public void ProfitTableAndItsSum()
    {
        Open("FamilySystemGrade=[1,2,3,4,6]");
        // Profit indexes by grade; 0 and 7 lie outside grades 1 to 6 and give 0. The sum is
        // 3+4+5+6+8 = 26.
        Assert.Equal(new[] { 0, 3, 4, 5, 6, 7, 8, 0 }, Enumerable.Range(0, 8).Select(Family.Profit));
        Assert.Equal(26, Family.ProfitText());
    }

    [Fact]
    public void CostByGradeWithGrade6AndOutside()
    {
        Open("");
        // Grade 6 is expected to map back to the first price, and 0 or 7 to give 0.
        Assert.Equal(Data.familySystemShopCost, Enumerable.Range(1, 5).Select(Family.Cost));
        Assert.Equal(Data.familySystemShopCost[0], Family.Cost(6));
        Assert.Equal(0, Family.Cost(0));
        Assert.Equal(0, Family.Cost(7));
    }

    [Fact]
    public void UpgradeButtonsOnlyForWhatTheCashPaysBelowGrade6()
    {
        // Role at grade 6 stays off despite the cash. Room at grade 1 costs 1000, which 1000 cash
        // pays. Pool at grade 2 costs 5000, which is too much.
        Open("Cash=1000\nFamilySystemGrade=[6,1,2,1,1]");
        Family.ButtonState();
        Assert.False(Family.RoleButton.enabled);
        Assert.True(Family.RoomButton.enabled);
        Assert.Same(Family.canUpdate, Family.RoomButton.GetComponent<Image>().sprite);
        Assert.False(Family.PoolButton.enabled);
        Assert.Same(Family.canNotUpdate, Family.PoolButton.GetComponent<Image>().sprite);
    }

    [Fact]
    public void FormatChangeBelow1000AndEachUnit()
    {
        Begin("");
        // Digits are cut, not rounded: 12345678 gives 1234 hundredths of a million, 12.34M.
        // Sixteen digits would be unit 5, capped at T, so 1234567890123456 shows 1234.56T.
        string[] shown = new[] { "999", "1500", "12345678", "1234567890", "1234567890123", "1234567890123456" }
            .Select(FormatChange.instance.NumberFormatChange).ToArray();
        Assert.Equal(new[] { "999", "1.50K", "12.34M", "1.23B", "1.23T", "1234.56T" }, shown);
    }

    [Fact]
    public void FixPosMovesTheLayoutOnlyInMode2()
    {
        Begin("", 2);
        Scene.Do("open");
        Assert.Equal(-210, Family.bt_Shop.transform.position.y);
        Assert.Equal(-210, Family.bt_Back.transform.position.y);
        Assert.Equal(-200, Family.shopGameObject.transform.position.y);
        Assert.Equal(200, Family.image3.transform.position.y);
        Assert.Equal(200, Family.text4.transform.position.y);
        // At the same height, mode 1 leaves every y at 0.
        Begin("", 1);
        Scene.Do("open");
        Assert.Equal(0, Family.bt_Shop.transform.position.y);
        Assert.Equal(0, Family.text4.transform.position.y);
    }
}

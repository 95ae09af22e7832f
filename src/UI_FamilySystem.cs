/*
 * Drives the family screen, where five items (role, room, pool, car, green) each have a grade kept
 * in GameData.familySystemGrade. Each grade is shown both as a main picture and as a row of
 * unlocked shop icons. Start loads sprites, adjusts the layout and starts a countdown. Buying an
 * upgrade through Update(GameObject) charges the cached cost, raises the grade, saves it, and
 * redraws costs, buttons and pictures. The grades also set a per-minute diamond figure, part of
 * which can be collected once GameData.time reaches zero, after which the timer is set back to
 * 3600.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;
using TMPro;
using UGUIParticle;
using Vector3 = UnityEngine.Vector3;
public class UI_FamilySystem : MonoBehaviour
{
    /// <summary>
    /// Each sprite array has one slot per grade, indexed by grade minus 1, so grade 1 uses slot 0
    /// and grade 6 uses slot 5.
    /// </summary>
    public Sprite[] RoleSprite = new Sprite[6];
    public Sprite[] RoomSprite = new Sprite[6];
    public Sprite[] PoolSprite = new Sprite[6];
    public Sprite[] CarSprite = new Sprite[6];
    public Sprite[] GreenSprite = new Sprite[6];
    public Sprite[] WomenShadowSprite = new Sprite[6];
    public Sprite[] ManShadowSprite = new Sprite[6];
    public Sprite[] RoleShadow = new Sprite[6];
    public Sprite[] RoomShadowSprite = new Sprite[6];
    public Sprite[] PoolShadowSprite = new Sprite[6];
    public Sprite[] CarShadowSprite = new Sprite[6];
    public Sprite[] GreemShadowSprite = new Sprite[6];
    public Image[] ShadowRole = new Image[6];
    public Image[] ShadowRoom = new Image[6];
    public Image[] ShadowPool = new Image[6];
    public Image[] ShadowCar = new Image[6];
    public Image[] ShadowGreen = new Image[6];
    public Image Room;
    public Image Car;
    public Image Pool;
    public Image Man;
    public Image Green;
    public Button bt_Shop;
    public Button bt_Back;
    public GameObject shopGameObject;
    /// <summary>
    /// LoadShopItem turns on the first N entries of each icon array, where N is the item's grade,
    /// so each array needs as many entries as the highest grade.
    /// </summary>
    public Image[] RoleImage;
    public Image[] RoleImageWomen;
    public Image[] RoomImage;
    public Image[] PoolImage;
    public Image[] CarImage;
    public Image[] GreenImage;
    public Text RoleCost;
    public Text RoomCost;
    public Text PoolCost;
    public Text CarCost;
    public Text GreenCost;
    /// <summary>
    /// These hold the price of each item's next upgrade. UpdateCost fills them from the current
    /// grades, and Update(GameObject) and ButtonState read them.
    /// </summary>
    public BigInteger roleCost;
    public BigInteger roomCost;
    public BigInteger poolCost;
    public BigInteger carCost;
    public BigInteger greenCost;
    /// <summary>
    /// ButtonState swaps between these two sprites on each upgrade button to show whether it can be
    /// pressed.
    /// </summary>
    public Sprite canUpdate;
    public Sprite canNotUpdate;
    public GameObject man;
    public GameObject woman;
    public GameObject manObj;
    public GameObject womanObj;
    /// <summary>
    /// This text is written onto the Diamond label of the spawned effect.
    /// </summary>
    string showText;
    public Text CashText;
    public Text DiamondText;
    /// <summary>
    /// This holds the most recently spawned pooled effect, which StopEff and StopEff2 hand back to
    /// the pool.
    /// </summary>
    private Transform scattersMoney;
    public Transform ScattersMoney
    {
        get { return scattersMoney; }
        set { scattersMoney = value; }
    }
    public Sprite[] RoleMainSprite = new Sprite[6];
    public Sprite[] RoomMainSprite = new Sprite[6];
    public Sprite[] CarMainSprite = new Sprite[6];
    public Sprite[] PoolMainSprite = new Sprite[6];
    public Sprite[] GreenMainSprite = new Sprite[6];
    /// <summary>
    /// Start does not load these two arrays. It copies one of them into RoleMainSprite, depending
    /// on the player's sex.
    /// </summary>
    public Sprite[] RoleManSprite = new Sprite[6];
    public Sprite[] RoleWomenSprite = new Sprite[6];
    public Text DiamondPerMinText;
    public Text durationTime;
    public Text DurationTime
    {
        get { return durationTime; }
        set { durationTime = value; }
    }
    public Button RoleButton;
    public Button RoomButton;
    public Button PoolButton;
    public Button CarButton;
    public Button GreenButton;
    /// <summary>
    /// ProfitText caches its sum here, and ClickAddDiamond reads it to work out the payout.
    /// </summary>
    public int profitPerMin;

    public string iEnumerator = "TimeCountDown1";
    public float time;
    /// <summary>
    /// These are the two states of the collect control. Start, the countdown and ClickAddDiamond
    /// switch them so that one is shown while waiting and the other once the timer has run out.
    /// </summary>
    public GameObject canNotClick;
    public GameObject canClick;
    public Image image1;
    public Image image2;
    public Image image3;
    public Text text1;
    public Text text2;
    public Text text3;
    public Text text4;
    void Start()
    {
        Room = transform.Find("Room").GetComponent<Image>();
        Car = transform.Find("Car").GetComponent<Image>();
        Pool = transform.Find("Pool").GetComponent<Image>();
        Man = transform.Find("Man").GetComponent<Image>();
        Green = transform.Find("Green").GetComponent<Image>();
        bt_Shop = transform.Find("bt_shop").GetComponent<Button>();
        bt_Back = transform.Find("bt_back").GetComponent<Button>();
        CashText = transform.Find("CashText").GetComponent<Text>();
        DiamondText = transform.Find("DiamondText").GetComponent<Text>();
        DiamondPerMinText = transform.Find("DiamondPerMinText").GetComponent<Text>();
        // These copy the banner's already formatted text rather than formatting GameData values
        // again, and FixedUpdate keeps them in step afterwards.
        CashText.text = UI_ProfitBanner.instance.cashText.text;
        DiamondText.text = UI_ProfitBanner.instance.diamondText.text;
        DiamondPerMinText.text = ProfitText().ToString();
        // Resources are named 1 to 6, and each is stored at index i - 1 so that it lines up with
        // grade minus 1.
        for (int i = 1; i < 7; i++)
        {
            RoomSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Room/" + i);
            PoolSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Pool/" + i);
            CarSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Car/" + i);
            GreenSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Green/" + i);
            ManShadowSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Role/ShadowMan/" + i);
            WomenShadowSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Role/ShadowWoman/" + i);
            RoomMainSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/MainSprite/Room/" + i);
            CarMainSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/MainSprite/Car/" + i);
            PoolMainSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/MainSprite/Pool/" + i);
            GreenMainSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/MainSprite/Green/" + i);
            // Sex 1 selects the man role sprites and man shadow set, and any other value selects
            // the woman sets. RoleShadow is given the whole array on every pass, which gives the
            // same result each time.
            if (GameData.instance.Sex == 1)
            {
                RoleMainSprite[i - 1] = RoleManSprite[i - 1];
                RoleShadow = ManShadowSprite;
            }
            else
            {
                RoleMainSprite[i - 1] = RoleWomenSprite[i - 1];
                RoleShadow = WomenShadowSprite;
            }
        }
        Debug.Log("MarketManager.Instance.IsFullScreen:" + MarketManager.Instance.IsFullScreen);
        // The layout is adjusted before LoadMain resizes the pictures. FixPos moves positions
        // relative to where they are, so it must run once only.
        if (MarketManager.Instance.IsFullScreen == 2)
        {
            FixPos();
        }
        LoadMain();
        UpdateCost();
        GameData.instance.WriteFamilyProfit();
        // With no time left, the collect control is shown straight away. Otherwise the countdown
        // is started by name, which lets the string-based StopCoroutine calls in this class stop
        // it.
        if (GameData.instance.time <= 0)
        {
            StopCoroutine("TimeCountDown1");
            canNotClick.gameObject.SetActive(false);
            canClick.gameObject.SetActive(true);
        }
        else
        {
            StartCoroutine("TimeCountDown1");
        }
    }

    /// <summary>
    /// Uses the offset (Screen.height - FixScreenHeigit) / 2. For example, a 2340 screen height and
    /// a 1920 fixed height give 210. The shop and back buttons move down by the offset plus 10, the
    /// three images and four texts move up by the offset, and the shop panel moves down by it.
    /// </summary>
    public void FixPos()
    {
        Debug.Log("(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;"+(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2);
        var shop_pos = bt_Shop.transform.position;
        
        shop_pos.y = shop_pos.y-(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2 - 10;
        bt_Shop.transform.position = shop_pos;

        var back_pos = bt_Back.transform.position;
        back_pos.y = back_pos.y-(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2 - 10;
        bt_Back.transform.position = back_pos;
        

        var img1_pos = image1.transform.position;
        img1_pos.y = image1.transform.position.y+(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        image1.transform.position = img1_pos;
        

        var img2_pos = image2.transform.position;
        img2_pos.y = image2.transform.position.y+(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        image2.transform.position = img2_pos;

        var img3_pos = image3.transform.position;
        img3_pos.y = image3.transform.position.y+(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        image3.transform.position = img3_pos;
        

        var text1_pos = text1.transform.position;
        text1_pos.y = text1.transform.position.y+(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        text1.transform.position = text1_pos;

        var text2_pos = text2.transform.position;
        text2_pos.y = text2.transform.position.y+(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        text2.transform.position = text2_pos;

        var text3_pos = text3.transform.position;
        text3_pos.y = text3.transform.position.y+(Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        text3.transform.position = text3_pos;

        var text4_pos = text4.transform.position;
        text4_pos.y = text4.transform.position.y + (Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        text4.transform.position = text4_pos;
        
        
        var pos = shopGameObject.transform.position;
        pos.y = shopGameObject.transform.position.y- (Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        shopGameObject.transform.position = pos;
    }


    /// <summary>
    /// Lowers GameData.time by one after each second of scaled time. When it reaches zero, the
    /// collect control replaces the waiting one. The coroutine runs on this panel, so counting
    /// stops whenever the panel is destroyed, but the remaining value stays in GameData.
    /// </summary>
    public IEnumerator TimeCountDown1()
    {
        while (GameData.instance.time > 0)
        {
            yield return new WaitForSeconds(1.0f);
            GameData.instance.time--;
            if (GameData.instance.time <= 0)
            {
                StopCoroutine("TimeCountDown1");
                canNotClick.gameObject.SetActive(false);
                canClick.gameObject.SetActive(true);
            }


        }

    }
    void Update()
    {

    }
    private void FixedUpdate()
    {
        CashText.text = UI_ProfitBanner.instance.cashText.text;
        DiamondText.text = UI_ProfitBanner.instance.diamondText.text;
        // This splits the remaining seconds into minutes and seconds. For example, 125 gives min 2
        // and second 5, shown as 02分05秒.
        int min = (int)(GameData.instance.time / 60f);
        int second = GameData.instance.time - min * 60;
        DurationTime.text = string.Format("{0:D2}分{1:D2}秒", min, second);
    }
    /// <summary>
    /// Only turns the matching objects on and never turns the other sex's objects off.
    /// </summary>
    public void JudgeMentSex()
    {
        if (GameData.instance.Sex == 1)
        {
            man.SetActive(true);
            manObj.SetActive(true);
        }
        else
        {
            woman.SetActive(true);
            womanObj.SetActive(true);
        }
    }
    /// <summary>
    /// Takes a diamond effect from the pool, places it at the world point under the screen centre,
    /// plays its particles and sets its label, then returns it to the pool by name two seconds
    /// later.
    /// </summary>
    public void GetMoneyEffect2()
    {
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.transform.Find("ScattersDiamond").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Diamond").GetComponent<TextMeshPro>().text = showText;
        Invoke("StopEff2", 2f);
    }
    /// <summary>
    /// Invoked by GetMoneyEffect2 two seconds on: gives the effect back to the pool.
    /// </summary>
    void StopEff2()
    {
        VipCarManager.Instance.Spawnpool.Despawn(ScattersMoney);
    }
    /// <summary>
    /// Only passes 6 to the SDK. Any reward is applied elsewhere.
    /// </summary>
    public void GetTwoTimesProfit()
    {
        SDKManager.Instance.BirdSDK(6);
    }
    /// <summary>
    /// JudgeMentSex and LoadShopItem show the unlocked icons. ButtonState then runs UpdateCost
    /// again, so prices and button states both match the current cash.
    /// </summary>
    public void OpenShop()
    {
        Sound.Instance.PlayAudioByName("10");
        shopGameObject.SetActive(true);
        JudgeMentSex();
        LoadShopItem();
        UpdateCost();
        ButtonState();
    }


    public void LoadItemData()
    {
    }
    /// <summary>
    /// This takes a parameter, so it is not the per-frame Unity message. The clicked item's name
    /// picks the branch, and a name that matches no branch still saves and refreshes. Cash is not
    /// checked here, because ButtonState has already disabled any button the player cannot afford.
    /// For example, an item at grade 5 is charged Cost(5), which is familySystemShopCost[4], and
    /// then rises to 6, which greys its button and shows 已满级.
    /// </summary>
    public void Update(GameObject obj)
    {
        // ButtonState runs UpdateCost first, so the cached price charged below matches the grade
        // before this upgrade.
        ButtonState();
        switch (obj.name)
        {
            case "Role":
                GameData.instance.AddCash(-roleCost);
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[0]++;
                if (GameData.instance.familySystemGrade[0] == 6)
                {
                    RoleButton.GetComponent<Image>().sprite = canNotUpdate;
                    RoleCost.text = "已满级";
                }
                break;
            case "Room":
                GameData.instance.AddCash(-roomCost);
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[1]++;
                if (GameData.instance.familySystemGrade[1] == 6)
                {
                    RoomButton.GetComponent<Image>().sprite = canNotUpdate;
                    RoomCost.text = "已满级";
                }
                break;
            case "Pool":
                GameData.instance.AddCash(-poolCost);
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[2]++;
                if (GameData.instance.familySystemGrade[2] == 6)
                {
                    PoolButton.GetComponent<Image>().sprite = canNotUpdate;
                    PoolCost.text = "已满级";
                }
                break;
            case "Car":
                GameData.instance.AddCash(-carCost);
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[3]++;
                if (GameData.instance.familySystemGrade[3] == 6)
                {
                    CarButton.GetComponent<Image>().sprite = canNotUpdate;
                    CarCost.text = "已满级";
                }
                break;
            case "Green":
                GameData.instance.AddCash(-greenCost);
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[4]++;
                if (GameData.instance.familySystemGrade[4] == 6)
                {
                    GreenButton.GetComponent<Image>().sprite = canNotUpdate;
                    GreenCost.text = "已满级";
                }
                break;
        }
        // The new grade is saved first, then the per-minute figure, buttons, main pictures and
        // shop icons are redrawn from it.
        GameData.instance.WriteFamilySystemGrade();
        DiamondPerMinText.text = ProfitText().ToString();
        ButtonState();
        LoadMain();
        LoadShopItem();
        GameData.instance.WriteFamilyProfit();
    }
    /// <summary>
    /// All five buttons are reset to disabled and greyed out, then only those whose cost is within
    /// cash and whose grade is below 6 are turned back on. A disabled Button component does not
    /// react to clicks.
    /// </summary>
    public void ButtonState()
    {
        UpdateCost();
        RoleButton.enabled = false;
        RoleButton.GetComponent<Image>().sprite = canNotUpdate;
        RoomButton.enabled = false;
        RoomButton.GetComponent<Image>().sprite = canNotUpdate;
        PoolButton.enabled = false;
        PoolButton.GetComponent<Image>().sprite = canNotUpdate;
        CarButton.enabled = false;
        CarButton.GetComponent<Image>().sprite = canNotUpdate;
        GreenButton.enabled = false;
        GreenButton.GetComponent<Image>().sprite = canNotUpdate;
        // The cost and cash are both BigInteger, so the comparison cannot overflow however large
        // the amounts grow.
        if (roleCost <= GameData.instance.Cash && GameData.instance.familySystemGrade[0] < 6)
        {
            RoleButton.enabled = true;
            RoleButton.GetComponent<Image>().sprite = canUpdate;
        }
        if (roomCost <= GameData.instance.Cash && GameData.instance.familySystemGrade[1] < 6)
        {
            RoomButton.enabled = true;
            RoomButton.GetComponent<Image>().sprite = canUpdate;
        }
        if (poolCost <= GameData.instance.Cash && GameData.instance.familySystemGrade[2] < 6)
        {
            PoolButton.enabled = true;
            PoolButton.GetComponent<Image>().sprite = canUpdate;
        }
        if (carCost <= GameData.instance.Cash && GameData.instance.familySystemGrade[3] < 6)
        {
            CarButton.enabled = true;
            CarButton.GetComponent<Image>().sprite = canUpdate;
        }
        if (greenCost <= GameData.instance.Cash && GameData.instance.familySystemGrade[4] < 6)
        {
            GreenButton.enabled = true;
            GreenButton.GetComponent<Image>().sprite = canUpdate;
        }
    }

    /// <summary>
    /// Grades 1 to 6 earn grade + 2 per minute, so grade 1 earns 3 and grade 6 earns 8. Any other
    /// grade, including 0, earns nothing.
    /// </summary>
    public int Profit(int grade)
    {
        switch (grade)
        {
            case 1:
                return 3;
            case 2:
                return 4;
            case 3:
                return 5;
            case 4:
                return 6;
            case 5: return 7;
            case 6: return 8;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Adds the five items' profits and caches the total. For example, grades 1, 2, 3, 1 and 1 give
    /// 3 + 4 + 5 + 3 + 3 = 18.
    /// </summary>
    public int ProfitText()
    {
        profitPerMin = Profit(GameData.instance.familySystemGrade[0]) + Profit(GameData.instance.familySystemGrade[1]) + Profit(GameData.instance.familySystemGrade[2]) + Profit(GameData.instance.familySystemGrade[3]) + Profit(GameData.instance.familySystemGrade[4]);
        return profitPerMin;
    }

    /// <summary>
    /// Grades 1 to 5 read familySystemShopCost at index grade minus 1, and any grade outside 1 to 6
    /// costs 0. UpdateCost shows grade 6 as 已满级 instead of a price.
    /// </summary>
    public BigInteger Cost(int grade)
    {
        switch (grade)
        {
            case 1:
                return GameData.instance.familySystemShopCost[0];
            case 2:
                return GameData.instance.familySystemShopCost[1];
            case 3:
                return GameData.instance.familySystemShopCost[2];
            case 4:
                return GameData.instance.familySystemShopCost[3];
            case 5:
                return GameData.instance.familySystemShopCost[4];
            case 6:
                return GameData.instance.familySystemShopCost[0];
            default: return 0;
        }
    }

    /// <summary>
    /// Must run before any charge or affordability check, since Update and ButtonState read the
    /// cached cost fields. A maxed item shows 已满级 in place of a price.
    /// </summary>
    public void UpdateCost()
    {
        roleCost = Cost(GameData.instance.familySystemGrade[0]);
        RoleCost.text = GameData.instance.familySystemGrade[0] == 6 ? "已满级" : FormatChange.instance.NumberFormatChange(Cost(GameData.instance.familySystemGrade[0]).ToString()) ;
        roomCost = Cost(GameData.instance.familySystemGrade[1]);
        RoomCost.text = GameData.instance.familySystemGrade[1] == 6 ? "已满级" : FormatChange.instance.NumberFormatChange(Cost(GameData.instance.familySystemGrade[1]).ToString()) ;
        poolCost = Cost(GameData.instance.familySystemGrade[2]);
        PoolCost.text = GameData.instance.familySystemGrade[2] == 6 ? "已满级" : FormatChange.instance.NumberFormatChange(Cost(GameData.instance.familySystemGrade[2]).ToString()) ;
        carCost = Cost(GameData.instance.familySystemGrade[3]);
        CarCost.text = GameData.instance.familySystemGrade[3] == 6 ? "已满级" : FormatChange.instance.NumberFormatChange(Cost(GameData.instance.familySystemGrade[3]).ToString()) ;
        greenCost = Cost(GameData.instance.familySystemGrade[4]);
        GreenCost.text = GameData.instance.familySystemGrade[4] == 6 ? "已满级" : FormatChange.instance.NumberFormatChange(Cost(GameData.instance.familySystemGrade[4]).ToString());
    }
    public void CloseShop()
    {
        shopGameObject.SetActive(false);
    }

    /// <summary>
    /// Indexes by grade minus 1, so every grade must be between 1 and 6. A grade of 0 would throw
    /// IndexOutOfRangeException. SetNativeSize then resizes each picture to fit its new sprite.
    /// </summary>
    public void LoadMain()
    {
        Man.sprite = RoleMainSprite[GameData.instance.familySystemGrade[0] - 1];
        Room.sprite = RoomMainSprite[GameData.instance.familySystemGrade[1] - 1];
        Pool.sprite = PoolMainSprite[GameData.instance.familySystemGrade[2] - 1];
        Car.sprite = CarMainSprite[GameData.instance.familySystemGrade[3] - 1];
        Green.sprite = GreenMainSprite[GameData.instance.familySystemGrade[4] - 1];
        Man.SetNativeSize();
        Room.SetNativeSize();
        Pool.SetNativeSize();
        Car.SetNativeSize();
        Green.SetNativeSize();
    }
    /// <summary>
    /// Turns on the first grade icons of each row. For example, a pool at grade 3 turns on
    /// PoolImage[0] to [2]. Nothing is ever turned off, so icons only accumulate while the shop is
    /// open.
    /// </summary>
    public void LoadShopItem()
    {
        for (int i = 0; i < GameData.instance.familySystemGrade[0]; i++)
        {
            // The role row uses separate man and woman icon arrays, chosen by the same Sex test as
            // Start.
            if (GameData.instance.Sex == 1)
                RoleImage[i].gameObject.SetActive(true);
            else
                RoleImageWomen[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GameData.instance.familySystemGrade[1]; i++)
        {
            RoomImage[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GameData.instance.familySystemGrade[2]; i++)
        {
            PoolImage[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GameData.instance.familySystemGrade[3]; i++)
        {
            CarImage[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GameData.instance.familySystemGrade[4]; i++)
        {
            GreenImage[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Releases the UI lock by clearing the open-UI id and re-enabling touch control before the
    /// panel is destroyed. Destroying the panel also ends its countdown coroutine.
    /// </summary>
    public void CloseFamilySystem()
    {
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        Sound.Instance.PlayAudioByName("2");
        Destroy(gameObject);
    }
    /// <summary>
    /// Does the same as GetMoneyEffect2 but returns the effect through StopEff.
    /// </summary>
    public void GetMoneyEffect()
    {
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.transform.Find("ScattersDiamond").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Diamond").GetComponent<TextMeshPro>().text = showText;
        Invoke("StopEff", 2f);
    }
    /// <summary>
    /// Invoked by GetMoneyEffect two seconds on: gives the effect back to the pool.
    /// </summary>
    void StopEff()
    {
        VipCarManager.Instance.Spawnpool.Despawn(ScattersMoney);
    }
    /// <summary>
    /// Pays out profitPerMin / 12 using integer division. For example, 18 pays 1 diamond, and any
    /// figure below 12 pays 0.
    /// </summary>
    public void ClickAddDiamond()
    {
        Sound.Instance.PlayAudioByName("10");
        GameData.instance.AddDiamond(profitPerMin / 12);
        canClick.gameObject.SetActive(false);
        canNotClick.gameObject.SetActive(true);
        // The countdown is stopped here and the timer is set to 3600 one-second steps and saved.
        // Start begins counting again the next time the panel opens.
        StopCoroutine("TimeCountDown1");
        UI_MainMenu.Instance.familyTime = 3600;
        GameData.instance.time = UI_MainMenu.Instance.familyTime;
        GameData.instance.WriteFamilyTime();
        UI_MainMenu.Instance.clickCount = 1;

    }
}

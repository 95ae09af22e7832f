using LitJson;
using System.Numerics;
using UnityEngine;
/// <summary>
/// The player's saved state. Awake loads it from PlayerPrefs; cash and diamonds are saved when they
/// change, and the rest by its Write call.
/// </summary>
public class GameData : MonoBehaviour
{
    public static GameData instance;

    public BigInteger Cash;
    public int Diamond;
    // 1 is the man, any other value the woman.
    public int Sex;
    // Seconds left before the family gems can be collected.
    public int time;
    public int[] familySystemGrade;
    // Price of the family upgrade from grade i + 1.
    public BigInteger[] familySystemShopCost = { 1000, 5000, 20000, 100000, 500000 };
    public int UmengFastCashierNum;
    public bool fastTrackCashier;

    void Awake()
    {
        instance = this;
        Cash = BigInteger.Parse(PlayerPrefs.GetString("Cash", "0"));
        Diamond = PlayerPrefs.GetInt("Diamond", 0);
        Sex = PlayerPrefs.GetInt("Sex", 1);
        time = PlayerPrefs.GetInt("FamilyTime", 0);
        familySystemGrade = JsonMapper.ToObject<int[]>(PlayerPrefs.GetString("FamilySystemGrade", "[1,1,1,1,1]"));
        UmengFastCashierNum = PlayerPrefs.GetInt("UmengFastCashierNum", 0);
        fastTrackCashier = PlayerPrefs.GetInt("FastTrackCashier", 0) == 1;
    }

    public void AddCash(BigInteger value)
    {
        Cash += value;
        PlayerPrefs.SetString("Cash", Cash.ToString());
    }

    public void AddDiamond(int value)
    {
        Diamond += value;
        PlayerPrefs.SetInt("Diamond", Diamond);
    }

    public void FastTrackCashierIsTrue()
    {
        fastTrackCashier = true;
        PlayerPrefs.SetInt("FastTrackCashier", 1);
    }

    public void WriteFamilySystemGrade()
    {
        PlayerPrefs.SetString("FamilySystemGrade", JsonMapper.ToJson(familySystemGrade));
    }

    public void WriteFamilyTime()
    {
        PlayerPrefs.SetInt("FamilyTime", time);
    }

    public void writeUmengTimes()
    {
        PlayerPrefs.SetInt("UmengFastCashierNum", UmengFastCashierNum);
    }

    /// <summary>
    /// Saves the per-minute income that the open family screen last computed.
    /// </summary>
    public void WriteFamilyProfit()
    {
        PlayerPrefs.SetInt("FamilyProfit", FindObjectOfType<UI_FamilySystem>().profitPerMin);
    }
}

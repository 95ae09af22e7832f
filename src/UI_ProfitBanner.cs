using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The banner that keeps showing the player's cash and diamonds.
/// </summary>
public class UI_ProfitBanner : MonoBehaviour
{
    public static UI_ProfitBanner instance;

    public Text cashText;
    public Text diamondText;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        cashText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Cash.ToString());
        diamondText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Diamond.ToString());
    }
}

using UnityEngine;
/// <summary>
/// The main menu: the family collect wait and the fast-track cashier object that it switches on.
/// </summary>
public class UI_MainMenu : MonoBehaviour
{
    public static UI_MainMenu Instance;

    public int familyTime;
    public int clickCount;
    public GameObject fastTrackCashierGo;

    void Awake()
    {
        Instance = this;
    }

    public void SetFastTrackCashierGoA()
    {
        fastTrackCashierGo.SetActive(true);
    }
}

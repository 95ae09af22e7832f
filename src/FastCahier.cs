/*
 * Shows a popup with a decline button and a reward button. NoThanks and GetReward1 both play a
 * sound, clear the open-UI id, re-enable touch control, hide the full-screen mask and destroy the
 * popup. GetReward1 also grants the fast-track cashier, refreshes the main menu and records a
 * counted event. GetReward only calls into the SDK.
 */
using UnityEngine;
using UnityEngine.UI;
public class FastCahier : MonoBehaviour
{
    public static FastCahier instance;

    [HideInInspector]
    public Button bt_nothanks;
    [HideInInspector]
    public Button bt_watchVideo;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The two buttons are found by absolute hierarchy path, so both objects must exist by name
        // when Start runs.
        bt_nothanks = GameObject.Find("BG/BT_nothanks").GetComponent<Button>();
        bt_watchVideo = GameObject.Find("BG/BT_watchVideo").GetComponent<Button>();
    }

    public void OnEnable()
    {
        // When IsFullScreen is anything other than 2, the panel keeps its own Image. When it is 2,
        // that Image is hidden and the full-screen mask draws the backdrop instead, using colours
        // built from byte channels divided by 255.
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        else
        {
            transform.GetComponent<Image>().enabled = false;
            FullScreenMaskManager.Instance.Show2(new Color(
                0x16 / 255.0f,
                0x14 / 255.0f,
                0x14 / 255.0f,
                0x6B / 255.0f),new Color(
                0x16 / 255.0f,
                0x14 / 255.0f,
                0x14 / 255.0f,
                0x6B / 255.0f));
        }
    }

    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(gameObject);
    }
    public void GetReward1()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        GameData.instance.FastTrackCashierIsTrue();
        UI_MainMenu.Instance.SetFastTrackCashierGoA();
        // The counter is raised before it is sent, so the first grant reports 1, and it is then
        // saved.
        GameData.instance.UmengFastCashierNum++;
        SDKManager.Instance.UmengEventSDK("2", GameData.instance.UmengFastCashierNum.ToString());
        GameData.instance.writeUmengTimes();
        Destroy(gameObject);
    }
    public void GetReward()
    {
        SDKManager.Instance.BirdSDK(2);
    }
}

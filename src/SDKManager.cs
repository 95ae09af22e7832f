using UnityEngine;
/// <summary>
/// Talks to the phone's analytics and ad SDKs, and pays the reward of each rewarded video by its id.
/// </summary>
public class SDKManager : MonoBehaviour
{
    public static SDKManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void UmengEventSDK(string eventId, string value)
    {
        Analytics.Event(eventId, value);
    }

    /// <summary>
    /// Once the video is watched: 2 gives the fast-track cashier, 6 pays the family collect twice.
    /// </summary>
    public void BirdSDK(int id)
    {
        RewardedVideoAd.Show(() => Reward(id));
    }

    void Reward(int id)
    {
        if (id == 2)
        {
            FastCahier.instance.GetReward1();
        }
        else if (id == 6)
        {
            // One collect's worth here and one in ClickAddDiamond, which also resets the wait.
            UI_FamilySystem family = FindObjectOfType<UI_FamilySystem>();
            GameData.instance.AddDiamond(family.profitPerMin / 12);
            family.ClickAddDiamond();
        }
    }
}

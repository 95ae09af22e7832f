using UnityEngine;
/// <summary>
/// Screen values that the scene sets: the full screen mode (2 is full screen), the height that the
/// layout is made for, and the parent of the effects.
/// </summary>
public class MarketManager : MonoBehaviour
{
    public static MarketManager Instance;

    public int IsFullScreen;
    public int FixScreenHeigit;
    public Transform EffectManager;

    void Awake()
    {
        Instance = this;
    }
}

using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The two mask images that cover the screen above and below the fixed-height area.
/// </summary>
public class FullScreenMaskManager : MonoBehaviour
{
    public static FullScreenMaskManager Instance;

    public Image topMask;
    public Image bottomMask;

    void Awake()
    {
        Instance = this;
    }

    public void Show2(Color top, Color bottom)
    {
        topMask.color = top;
        bottomMask.color = bottom;
        topMask.gameObject.SetActive(true);
        bottomMask.gameObject.SetActive(true);
    }

    public void Hide()
    {
        topMask.gameObject.SetActive(false);
        bottomMask.gameObject.SetActive(false);
    }
}

using UnityEngine;
/// <summary>
/// Whether the main scene takes touches; a screen that opens takes them away until it closes.
/// </summary>
public class AndroidTouch : MonoBehaviour
{
    public static AndroidTouch Instance;

    public bool IsCanControol = true;

    void Awake()
    {
        Instance = this;
    }
}

using UnityEngine;
/// <summary>
/// Remembers which screen is open; -1 when none is.
/// </summary>
public class UICalledManager : MonoBehaviour
{
    public static UICalledManager Instance;

    public int OpenUIID = -1;

    void Awake()
    {
        Instance = this;
    }
}

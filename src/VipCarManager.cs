using UnityEngine;
/// <summary>
/// Holds the scene's object pool, from which the effects are spawned.
/// </summary>
public class VipCarManager : MonoBehaviour
{
    public static VipCarManager Instance;

    public SpawnPool Spawnpool;

    void Awake()
    {
        Instance = this;
    }
}

// Stand-in for the asset-store object pool that VipCarManager.Spawnpool is. The scene puts the
// pooled instances, inactive, under the pool's object; Spawn hands one out and Despawn takes it back.
using System.Linq;
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
    public Transform Spawn(string prefabName)
    {
        Transform instance = transform.children.First(c => c.gameObject.name == prefabName && !c.gameObject.activeSelf);
        instance.gameObject.SetActive(true);
        return instance;
    }

    public void Despawn(Transform instance)
    {
        instance.gameObject.SetActive(false);
        instance.parent = transform;
    }
}

using UnityEngine;

/// <summary>
/// Spawns the coins that fly to the coin counter when a streak earns coins.
/// </summary>
public class CoinObjects : MonoBehaviour
{
    public static CoinObjects instance;
    public GameObject coinPrefab;
    public int coinCount = 10;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Each coin starts at this object's position; its CoinCollectionAnimation flies it to the
    /// counter and destroys it.
    /// </summary>
    public void MovecoinObjects()
    {
        for (int i = 0; i < coinCount; i++)
        {
            Instantiate(coinPrefab, transform.position, Quaternion.identity, transform);
        }
    }
}

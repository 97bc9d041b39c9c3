/*
 * Holds static coin and key totals; touching an object tagged coin adds one coin and destroys that
 * object.
 */
using UnityEngine;

public class CoinController : MonoBehaviour {

    public static int coinCount;
    public static int keyCount;
    // A level's goals.
    public static int minCoins = 5;
    public static int minkeys = 3;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "coin") {
            coinCount += 1;
            Destroy(other.gameObject);
        }
    }

}

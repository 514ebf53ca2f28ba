using UnityEngine;

public class InstantiatePlayerPosition : MonoBehaviour
{
   public GameObject player;
    public GameObject[] pos;
    int randomValue;
    // Start is called before the first frame update
    void Start()
    {
        // The integer Range excludes 3, so index 1 or 2; pos needs three entries.
        randomValue = Random.Range(1,3);
        player.transform.position = pos[randomValue].transform.position;
    }
}

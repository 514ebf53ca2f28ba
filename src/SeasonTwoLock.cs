/*
 * Unlocks the season button when the stored episode value is exactly 1. Any other value disables
 * the button and shows the lock overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeasonTwoLock : MonoBehaviour {

    public GameObject lockObject;

	void Start () 
    {
        if (PrefsManager.GetEpisodeValue() == 1)
        {
            GetComponent<Button>().enabled = true; 
            lockObject.SetActive(false);
        }
        else
        {
            GetComponent<Button>().enabled = false;
            lockObject.SetActive(true);
        }
	}
}

/*
 * Switches menu panels from UI button events. The store panel swaps places with the main panel,
 * and the season panel is shown or hidden on its own.
 */
using UnityEngine;

public class StoreEnabling : MonoBehaviour 
{
    public GameObject storePanel;
    public GameObject mainPanel;
    public GameObject seasonPanel;
    public GameObject levelSelectionPanel;

	void Start () 
    {
	
	}

    void EnableAd()
    {
    }
	
    public void EnableStore()
    {
        storePanel.SetActive(true);
        mainPanel.SetActive(false);
    }
	
    public void DisableStore()
    {
        storePanel.SetActive(false);
        mainPanel.SetActive(true);
    }

    public void EnableSeasonPanel()
    {
        seasonPanel.SetActive(true);
    }

    public void DiableSeasonPanel()
    {
        seasonPanel.SetActive(false);
    }

    /// <summary>
    /// Returns to the main panel and hides the other three, whichever of them were open.
    /// </summary>
    public void BackFromLevelScreen()
    {
        mainPanel.SetActive(true);
        storePanel.SetActive(false);
        seasonPanel.SetActive(false);
        levelSelectionPanel.SetActive(false);
    }
}

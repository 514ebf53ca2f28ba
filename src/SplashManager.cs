/*
 * Optionally wipes all saved PlayerPrefs, then loads build scene 1 after a three-second delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour 
{
	public bool deletePrefs;
	private float loadingValue=0.0f;

	void Start () 
	{
		if(deletePrefs)
		{
			PlayerPrefs.DeleteAll ();
		}

		Invoke ("Load",3.0f);
	}
	
	void Load()
	{
		SceneManager.LoadScene (1);
	}
}

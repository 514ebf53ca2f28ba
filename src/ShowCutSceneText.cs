/*
 * Types a fixed cut-scene line into the attached Text, adding one character every tenth of a
 * second of scaled time, starting when the object starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShowCutSceneText : MonoBehaviour {

    string cutSceneLine = "Free the land from enemies and shoot them !";
	void Start () {
        StartCoroutine(Print());
	}

    IEnumerator Print()
    {
        foreach (char c in cutSceneLine)
        {
            yield return new WaitForSeconds(0.1f);
            GetComponent<Text>().text += "" + c;
        }
    }
	
	void Update ()
    {
	
	}
}

/*
 * Moves its object down each frame until its y reaches -85, then records the cut-scene value,
 * stops the parent's animator, hides the parachute and loads scene 3. Alongside, a coroutine types
 * string s into cutText.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GroundChecking : MonoBehaviour
{
    public GameObject parentObj;
    public GameObject parachute;
    public Text cutText;
    bool isOnce;
    public string s;
    float fallSpeed = 15f;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Print());
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.transform.position.y > -85f)
        {
            transform.Translate(new Vector3(0, (-1) * Time.deltaTime * fallSpeed, 0));
            // While falling, a call is queued every frame; the first runs two seconds in, raising
            // the speed from 15 to 50 units a second.
            Invoke("ValueSetter", 2f);
        }
        else
        {
            // isOnce limits the scene load to the first frame at or below -85.
            if (!isOnce)
            {
                isOnce = true;
                PrefsManager.SetCutSceneValue(1);
                parentObj.GetComponent<Animator>().enabled = false;
                parachute.GetComponent<MeshRenderer>().enabled = false;
                SceneManager.LoadScene(3);
            }
        }
    }

    void ValueSetter()
    {
        fallSpeed = 50f;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CinematicCam")
        {
            Debug.Log("Zobi");
            parentObj.GetComponent<Rigidbody>().useGravity = false;
        }
    }

    private IEnumerator Print()
    {
        foreach (char n in s)
        {
            // At 0.05 seconds a character, 40 characters take two seconds.
            yield return new WaitForSeconds(0.05f);
            cutText.text += string.Empty + n;
        }
    }
}

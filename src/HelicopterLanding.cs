using UnityEngine;

public class HelicopterLanding : MonoBehaviour
{
    public GameObject player;
    public GameObject positionObject;
    public GameObject helicopterWing;
    public GameObject objectiveText;
    bool isCollide;
    // Start is called before the first frame update
    void Start()
    {
        // Spins the rotor in a loop until the landing trigger stops it.
        iTween.RotateTo(helicopterWing, iTween.Hash("z", 45, "time", 0.18f, "islocal", true, "looptype", iTween.LoopType.loop));
    }

    // Update is called once per frame
    void Update()
    {
        if (!isCollide)
        {
            // Moves down its own axis 10 units a real second (0.2 a frame at 50 frames a second),
            // also while the briefing holds scaled time, until the trigger is hit.
            transform.Translate(-Vector3.up * 10f * Time.unscaledDeltaTime);
        }
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CamChecker")
        {
            // Moved before activation so the player appears at the drop-off point.
            player.transform.position = positionObject.transform.position;
            iTween.Stop(helicopterWing);
            player.SetActive(true);
            Invoke("ShowText", 2f);
            isCollide = true;
        }
    }
    void ShowText()
    {
        objectiveText.SetActive(true);
    }
}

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
            // Moves 0.2 units every frame until the trigger is hit.
            transform.Translate(-transform.up * 0.2f);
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

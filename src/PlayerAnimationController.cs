using UnityEngine;

/// <summary>
/// Passes an animation state number to the Animator's "param" integer.
/// </summary>
public class PlayerAnimationController : MonoBehaviour
{
   
   
	// Use this for initialization
	void Start ()
    {

    }
	

	// Update is called once per frame
	void Update ()
    {
		
	}

    public void PlayAnimation(int animValue)
    {
        GetComponent<Animator>().SetInteger("param",animValue);
    }
}

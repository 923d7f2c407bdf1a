/*
 * Button handlers. PunchDown and KickDown play the robot's Punch or Kick animation, hide the
 * matching object and set the static PuchON. Punch and Kick show the object again. Nothing here
 * clears PuchON.
 */
using UnityEngine;

public class RobotContro : MonoBehaviour {

    public GameObject robot;
    public static bool PuchON;
    public GameObject punch, kick;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PunchDown()
    {
        robot.GetComponent<Animation>().Play("Punch");
        punch.SetActive(false);
        PuchON = true;
    }

    public void KickDown()
    {
        kick.SetActive(false);
        PuchON = true;
        robot.GetComponent<Animation>().Play("Kick");
    }

    public void Punch()
    {
        punch.SetActive(true);
    }

    public void Kick()
    {
        kick.SetActive(true);
    }
}

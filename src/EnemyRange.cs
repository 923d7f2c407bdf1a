/*
 * Switches an enemy's animator between idle and range as the player enters or leaves its trigger.
 * It hides the robot toggle button while the player is inside and the car toggle button while a
 * car-tagged object is inside, showing each again on exit.
 */
using UnityEngine;

public class EnemyRange : MonoBehaviour {

    public Animator Enemy;

    public GameObject RobotToggleButton;
    public GameObject CarToggleButton;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            RobotToggleButton.SetActive(false);
            
            Enemy.SetBool("range", true);
            Enemy.SetBool("idle", false);
        }

        if (col.gameObject.tag == "car")
        {
            CarToggleButton.SetActive(false);


        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            RobotToggleButton.SetActive(true);

            Enemy.SetBool("range", false);
            Enemy.SetBool("idle", true);
        }
        if (col.gameObject.tag == "car")
        {
            CarToggleButton.SetActive(true);


        }
    }
}

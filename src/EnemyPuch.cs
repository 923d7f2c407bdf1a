/*
 * Runs a melee enemy. While the player stays inside its trigger, it turns off LookAtoff's LookAtt
 * and switches the animator from range to punch. A playerpunch collider entering while hit is set
 * and RobotContro.PuchON is true starts draining healthh each physics step. At zero health the
 * enemy plays death, then after five seconds it bumps the shared Counter, shows both toggle
 * buttons again and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyPuch : MonoBehaviour {

    public Animator Enemy;
    public TextMesh Enmyhelth;
    public float healthh;
    bool losingHealth;
    bool hit;
    public GameObject LookAtoff;

    public static int Counter;


    public GameObject RobotToggleButton;
    public GameObject CarToggleButton;

    // Use this for initialization
    void Start () {

        // Counter is static, so every instance that starts resets the shared count that Complete
        // increments.
        Counter = 0;


    }
	
    void FixedUpdate()
    {
        if (losingHealth)
        {
            // Lerp(0, 15, t) is 15*t for t in 0..1, so with a 0.02 s step each step removes 0.3
            // health, about 15 per second.
            healthh -= Mathf.Lerp(0, 15, Time.deltaTime);

        }

        
            

    }
	void Update () {
        // The "0" format rounds to a whole number, so 12.6 shows as 13.
        Enmyhelth.text = healthh.ToString("0");

        
        if (healthh <= 0)
        {
            losingHealth = false;
            
            Enemy.SetBool("death", true);
            Enemy.SetBool("punch", false);
            StartCoroutine("Complete");
            
        }

	}




   

    IEnumerator Complete()
    {

        yield return new WaitForSeconds(5);
        Counter++;

        CarToggleButton.SetActive(true);
        RobotToggleButton.SetActive(true);
        
        Destroy(this.gameObject);

        StopCoroutine("Complete");
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "playerpunch" && hit && RobotContro.PuchON)
        {

            losingHealth = true;
        }
    }

    void OnTriggerStay(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            hit = true;
            
            LookAtoff.GetComponent<LookAtt>().enabled = false;
            Enemy.SetBool("range", false);
            Enemy.SetBool("punch", true);
        }

    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            hit = false;
            losingHealth = false;
            LookAtoff.GetComponent<LookAtt>().enabled = true;

            // Clearing the player's punch flag on exit means a fresh punch is needed before
            // OnTriggerEnter can start draining again.
            RobotContro.PuchON = false;

            Enemy.SetBool("range", true);
            Enemy.SetBool("punch", false);
        }
        if (col.gameObject.tag == "playerpunch")
        {

            losingHealth = false;
        }
    }
}

/*
 * Plays the robbers' escape once a Robber-tagged object enters this trigger. The robbers vanish,
 * smoke and tyre effects start, the car's AgentTraffic and the tyres' Rotation are enabled, then
 * control passes from the movie camera to the robot controller. The game then pauses behind an
 * instruction panel whose text depends on the loaded scene index, and OkBtn resumes time and shows
 * the minimap and robot canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Robber : MonoBehaviour {

    public GameObject Robber1;
    public GameObject Robber2;
    public GameObject smokeparticle;
    public GameObject Tyreparticle;

    public GameObject car;

    public GameObject RobotController;

    public GameObject MovieCam;

    public GameObject ChaseCArHelath;

    public GameObject Tyre;
    public GameObject Tyre1;

    public GameObject minimap;
    public GameObject RobotCanvas;

    public GameObject InstructionPanel;
    public Text InstructiuonText;

    

    public void OkBtn()
    {
       
            // Undoes the timeScale 0 set at the end of smokeOn; until this runs, scaled time stays
            // frozen.
            Time.timeScale = 1;
            minimap.SetActive(true);
            InstructionPanel.SetActive(false);
            RobotCanvas.SetActive(true);
        


    }


    // Use this for initialization
    void Start () {

        // Hidden here and shown only by OkBtn, after the instructions are dismissed.
        minimap.SetActive(false);
        RobotCanvas.SetActive(false);
       

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Robber")
        {
            Robber1.SetActive(false);
            Robber2.SetActive(false);
            StartCoroutine("smokeOn");

        }
    }

    IEnumerator smokeOn()
    {
        // These waits use scaled time, so 1.5 + 2.5 + 3.5 = 7.5 s pass before the pause.
        yield return new WaitForSeconds(1.5f);

        smokeparticle.SetActive(true);
        Tyreparticle.SetActive(true);

        yield return new WaitForSeconds(2.5f);

        ChaseCArHelath.SetActive(true);

        smokeparticle.SetActive(false);
        car.GetComponent<AgentTraffic>().enabled = true;


        Tyre.GetComponent<Rotation>().enabled = true;
        Tyre1.GetComponent<Rotation>().enabled = true;
        yield return new WaitForSeconds(3.5f);

        RobotController.SetActive(true);

        MovieCam.SetActive(false);
        StopCoroutine("smokeOn");

        Time.timeScale = 0;
        InstructionPanel.SetActive(true);

        // Scenes 4 to 6 and 7 to 9 get different goals; any other index leaves the text unchanged.
        if(Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6)
        {
            InstructiuonText.text = " Chase the Robbers Car ";

        }
        if (Application.loadedLevel == 7 || Application.loadedLevel == 8 || Application.loadedLevel == 9)
        {
            InstructiuonText.text = " Shoot down the Gangster Car before it reaches the enemy hideout ";

        }
        


    }

}

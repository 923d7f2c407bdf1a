/*
 * Runs a level's flow. Start freezes time behind an instruction panel, and the continue buttons
 * dismiss it. Each frame, Update keeps the transformation objects beside the car and robot, and
 * compares the static BasicAI and BasicAI2 counters with the loaded scene index to start Complete,
 * or RateUs in scene 4. Button handlers cycle cameras and swap between car and robot through timed
 * coroutines. They also pause, resume, restart or change scenes by toggling GameObjects,
 * Time.timeScale and AudioListener.pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.ThirdPerson;
using ConsoliDLL;

public class Genral : MonoBehaviour {

    public GameObject CArcontroler, RobotControler, Caranimation, Robotanimation, Robot, CAr;
    public GameObject DogControlinstruction,CArControlinstruction, PauseCanvas, RobotRotationcamera,completepanel,pausepanel,CarCanvas, RobotCanvas, backlights, policelight,Instructionpanel;
    public GameObject[] Carcameras, RobotCamera;
    public Text RemainingEnemy;
    /// <summary>
    /// Static, so it outlives scene loads; Start zeroes it and Update copies it into RemainingEnemy
    /// every frame with no decimals.
    /// </summary>
    public static int Enemycounter;
    public GameObject RateUsPanel;
    /// <summary>
    /// Indexes into Carcameras and RobotCamera; both start at 0 and wrap after 3, so each array
    /// needs at least four entries.
    /// </summary>
    int Carcamcounter,  Robotcamcounter;
    public GameObject Toggle,Minimap;
    public void ToggleSound()
    {
        Toggle.SetActive(true);
    }
    // Use this for initialization
    void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AudioListener.pause = false;
        Genral.Enemycounter = 0;
        RemainingEnemy.text = Genral.Enemycounter.ToString("0");
        Instructionpanel.SetActive(true);
        // Play stays frozen until Continueinstruciton or ContinueOffcontinue sets timeScale to 1;
        // scaled-time waits in coroutines stall meanwhile.
        Time.timeScale = 0;
        // These static counters keep their values across loads, so each level start clears them.
        EnemyPuch.Counter = 0;
        EnmyLife.Counter = 0;
        Minimap.SetActive(false);
        
    }
    public void Continueinstruciton()
    {
        // Saving 1 makes ContinueOffcontinue skip the dog instructions on later runs.
        PlayerPrefs.SetInt("doginstruction", 1);
        DogControlinstruction.SetActive(false);
        Time.timeScale = 1;
        Minimap.SetActive(true);
    }

    public void ContinueOffcontinue()
    {
        // An unsaved key reads as 0, so the first play shows the dog instructions with time still
        // stopped; once 1 is saved, play resumes directly.
        if (PlayerPrefs.GetInt("doginstruction") == 0)
        {
            DogControlinstruction.SetActive(true);
            Instructionpanel.SetActive(false);
        }
        if (PlayerPrefs.GetInt("doginstruction") == 1)
        {
            PauseCanvas.SetActive(true);
            Instructionpanel.SetActive(false);
            Time.timeScale = 1;
            Minimap.SetActive(true);
        }
    }
    public void Minnimapoff()
    {
        Minimap.SetActive(true);
    }

    public void SwichCam()
    {
        
        // Cycles four car cameras. For example, counter 3 becomes 4 and wraps to 0, so camera 0
        // turns on and camera 3 off; from 0 it goes to 1, which shows camera 1 and hides camera 0.
        Minimap.SetActive(false);
        Carcamcounter++;
        if (Carcamcounter >= 4)
        {
            Carcamcounter = 0;
        }
        Carcameras[Carcamcounter].SetActive(true);

        if (Carcamcounter >= 1)
        {
            Carcameras[Carcamcounter - 1].SetActive(false);
        }
        if (Carcamcounter == 0)
        {
            Carcameras[3].SetActive(false);

        }
    }
    /// <summary>
    /// Same four-camera cycle for RobotCamera, with its own counter.
    /// </summary>
    public void SwichCam2()
    {
        
        Minimap.SetActive(false);
        Robotcamcounter++;
        if (Robotcamcounter >= 4)
        {
            Robotcamcounter = 0;
        }
        RobotCamera[Robotcamcounter].SetActive(true);

        if (Robotcamcounter >= 1)
        {
            RobotCamera[Robotcamcounter - 1].SetActive(false);
        }
        if (Robotcamcounter == 0)
        {
            RobotCamera[3].SetActive(false);

        }
    }

    IEnumerator RateUs()
    {
        AudioListener.pause = true;
        // The counters are reset at once, so Update stops matching the level-4 condition and
        // does not start RateUs again.
        BasicAI.counter = 0;BasicAI2.counter = 0;
        yield return new WaitForSeconds(1f);

        RobotCanvas.SetActive(false);
        CarCanvas.SetActive(false);
        Minimap.SetActive(false);
        // The panel waits for LaterRate or NowRate, which both restore time and start Complete.
        RateUsPanel.SetActive(true);
    }


    public void LaterRate()
    {
        RateUsPanel.SetActive(false);
        Time.timeScale = 1;
        StartCoroutine("Complete");
    }
    public void NowRate()
    {
        // Opens the store page for rating, then continues exactly as LaterRate does.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.policerobot&hl=en");
        RateUsPanel.SetActive(false);
        Time.timeScale = 1;
        StartCoroutine("Complete");
    }


    // Update is called once per frame
    void Update() {
        RemainingEnemy.text = Genral.Enemycounter.ToString("0");
        // Parks the transformation objects at fixed world offsets: 0.5 up and 1.5 along negative z
        // for the car, 1.5 up and 1.5 along negative z for the robot. They are already in place
        // when CarToRobot or RobotToCar shows them.
        Caranimation.transform.position = new Vector3(CAr.transform.position.x, CAr.transform.position.y + 0.5f, CAr.transform.position.z - 1.5f);
        Robotanimation.transform.position = new Vector3(Robot.transform.position.x, Robot.transform.position.y + 1.5f, Robot.transform.position.z - 1.5f);

        // Each scene index needs a fixed pair of counts from the two AI types. Scene 4 leads to
        // the rating prompt rather than Complete, and LaterRate or NowRate then runs Complete.
        // Complete clears the counters before its 0.4 s wait, so it is started once.
        if (BasicAI.counter == 1 && BasicAI2.counter == 1 && Application.loadedLevel == 2)
        {
            StartCoroutine("Complete");
        }
        if (BasicAI.counter == 1 && BasicAI2.counter == 2 && Application.loadedLevel == 3)
        {
            StartCoroutine("Complete");
        }
        if (BasicAI.counter == 2 && BasicAI2.counter == 2 && Application.loadedLevel == 4)
        {
            StartCoroutine("RateUs");
        }
        if (BasicAI.counter == 2 && BasicAI2.counter == 3 && Application.loadedLevel == 5)
        {
            StartCoroutine("Complete");
        }
        if (BasicAI.counter == 2 && BasicAI2.counter == 4 && Application.loadedLevel == 6)
        {
            StartCoroutine("Complete");
        }
        if (BasicAI.counter == 3 && BasicAI2.counter == 4 && Application.loadedLevel == 7)
        {
            StartCoroutine("Complete");
        }
        if (BasicAI.counter == 4 && BasicAI2.counter == 4 && Application.loadedLevel == 8)
        {
            StartCoroutine("Complete");
        }
        if (BasicAI.counter == 4 && BasicAI2.counter == 5 && Application.loadedLevel == 9)
        {
            StartCoroutine("Complete");
        }
        if (BasicAI.counter == 4 && BasicAI2.counter == 6 && Application.loadedLevel == 10)
        {
            StartCoroutine("Complete");
        }
        // Scene 11 needs 5 and 6; the Complete run it starts stores no selectedlevel key, because
        // those checks end at scene 10.
        if (BasicAI.counter == 5 && BasicAI2.counter == 6 && Application.loadedLevel == 11)
        {
            StartCoroutine("Complete");
        }



    }

    IEnumerator Complete()
    {
        // A missing NoAdsPrefs key reads 0, so the interstitial shows unless NoAdsPrefs holds 1.
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
        {

            ConsoliAds.Instance.ShowInterstitial(3);
        }
        BasicAI.counter = 0;
        BasicAI2.counter = 0;
        yield return new WaitForSeconds(0.4f);
        CarCanvas.SetActive(false);
        RobotCanvas.SetActive(false);

        completepanel.SetActive(true);
        Minimap.SetActive(false);
        // Time and audio stay stopped until Next, Restart or Mainmenu restores them.
        Time.timeScale = 0;
        AudioListener.pause = true;
        EnemyPuch.Counter = 0;
        EnmyLife.Counter = 0;
        // Records the finished scene: scene n stores n-1 under selectedlevel(n-1). For example,
        // scene 5 writes selectedlevel4 = 4.
        if (Application.loadedLevel == 2)
        {
            PlayerPrefs.SetInt("selectedlevel1", 1);
        }
        if (Application.loadedLevel == 3)
        {
            PlayerPrefs.SetInt("selectedlevel2", 2);
        }
        if (Application.loadedLevel == 4)
        {
            PlayerPrefs.SetInt("selectedlevel3", 3);
        }
        if (Application.loadedLevel == 5)
        {
            PlayerPrefs.SetInt("selectedlevel4", 4);
        }
        if (Application.loadedLevel == 6)
        {
            PlayerPrefs.SetInt("selectedlevel5", 5);
        }
        if (Application.loadedLevel == 7)
        {
            PlayerPrefs.SetInt("selectedlevel6", 6);
        }
        if (Application.loadedLevel == 8)
        {
            PlayerPrefs.SetInt("selectedlevel7", 7);
        }
        if (Application.loadedLevel == 9)
        {
            PlayerPrefs.SetInt("selectedlevel8", 8);
        }
        if (Application.loadedLevel == 10)
        {
            PlayerPrefs.SetInt("selectedlevel9", 9);
        }


        StopCoroutine("Complete");

    }

    public void CarToRobot()
            {
        // Starts the swap at 0.3 speed. The car is frozen as kinematic with Rotation enabled, and
        // the static i fields are set to 0. The robot takes the car's pose, and the car animation
        // shows until TransformToRobot finishes the swap.
        Time.timeScale = 0.3f;
        CAr.GetComponent<Rigidbody>().isKinematic = true;
        Toggle.SetActive(false);
        CAr.GetComponent<Rotation>().enabled = true;
        bl_MiniMap.i = 0;BasicAI.i = 0;BasicAI2.i = 0;
        Robot.transform.position = CAr.transform.position;
        Robot.transform.localRotation = CAr.transform.localRotation;
        Caranimation.SetActive(true);
        StartCoroutine("TransformToRobot");
        
    }

    IEnumerator TransformToRobot()
    {
        
        // WaitForSeconds runs on scaled time, so at timeScale 0.3 these 0.6 s and 0.4 s waits last
        // about 2 s and 1.3 s of real time.
        yield return new WaitForSeconds(0.6f);
        CAr.SetActive(false);
        // Reset after deactivation, so the car's body is non-kinematic again when RobotToCar
        // reactivates it.
        CAr.GetComponent<Rigidbody>().isKinematic = false;
        Robot.SetActive(true);
       yield return new WaitForSeconds(0.4f);
        CAr.GetComponent<Rotation>().enabled = false;
        // Carcamcounter names the car camera SwichCam last showed, so that camera is the one
        // hidden.
        Carcameras[Carcamcounter].SetActive(false);
        CArcontroler.SetActive(false);
        Caranimation.SetActive(false);
        RobotControler.SetActive(true);
        
        Time.timeScale = 1;
        StopCoroutine("TransformToRobot");
    }

    public void ContniueCartransform()
    {
        CArControlinstruction.SetActive(false);
        Time.timeScale = 1;
        // Saving 1 stops TransformToCar from showing the car instructions again.
        PlayerPrefs.SetInt("Carinstruction", 1);
    }

    public void RobotToCar()
    {
        Toggle.SetActive(false);
        // Mirrors CarToRobot. The rotation camera is placed 2 up and 5 back on world z from the
        // robot, and the current robot camera is hidden. The i fields and LookAtt.changer are set
        // to 1, and the car is placed 2 units above the robot.
        RobotRotationcamera.SetActive(true);
        RobotRotationcamera.transform.position = new Vector3(Robot.transform.position.x,Robot.transform.position.y +2,Robot.transform.position.z - 5);
        RobotCamera[Robotcamcounter].SetActive(false);
        BasicAI.i = 1;BasicAI2.i = 1;
        bl_MiniMap.i = 1;LookAtt.changer = 1;
        Robot.GetComponent<Rotation>().enabled = true;
        Time.timeScale = 0.3f;
        CAr.transform.position = new Vector3(Robot.transform.position.x, Robot.transform.position.y+2, Robot.transform.position.z);
        CAr.transform.localRotation = Robot.transform.localRotation;
        Robotanimation.SetActive(true);
        StartCoroutine("TransformToCar");
    }

    IEnumerator TransformToCar()
    {
        
        yield return new WaitForSeconds(0.6f);
        CAr.SetActive(true);
        Robot.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        RobotCamera[Robotcamcounter].SetActive(true);

        RobotRotationcamera.SetActive(false);
        Robot.GetComponent<Rotation>().enabled = false;
        CArcontroler.SetActive(true);
        Carcameras[Carcamcounter].SetActive(true);
        Robotanimation.SetActive(false);
        RobotControler.SetActive(false);
        
        Time.timeScale = 1;
        // First car use: unless Carinstruction holds 1, the car instructions appear and time stays
        // at 0 until ContniueCartransform.
        if (PlayerPrefs.GetInt("Carinstruction") == 0)
        {
            CArControlinstruction.SetActive(true);
            Time.timeScale = 0;
        }
        StopCoroutine("TransformToCar");
    }

    public void Pausee()
    {
        // Hides the minimap and both control canvases, mutes audio and freezes time; Resum undoes
        // each of these.
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
        {

            ConsoliAds.Instance.ShowInterstitial(2);
        }
        Minimap.SetActive(false);
        CarCanvas.SetActive(false);
        RobotCanvas.SetActive(false);
        AudioListener.pause = true;
        Time.timeScale = 0;
        pausepanel.SetActive(true);
    }
    public void Resum()
    {
        Minimap.SetActive(true);
        CarCanvas.SetActive(true);
        RobotCanvas.SetActive(true);
        AudioListener.pause = false;
        Time.timeScale = 1;
        pausepanel.SetActive(false);
    }
    public void Restart()
    {
        // timeScale and AudioListener.pause are global and carry into the reloaded scene, so they
        // are restored before LoadLevel.
        Time.timeScale = 1;
        Minimap.SetActive(true);
        CarCanvas.SetActive(true);
        RobotCanvas.SetActive(true);
        AudioListener.pause = false;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Mainmenu()
    {
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
        {

            ConsoliAds.Instance.ShowInterstitial(0);
        }
        Minimap.SetActive(true);
        CarCanvas.SetActive(true);
        RobotCanvas.SetActive(true);
        AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }
    public void Next()
    {
        // Relies on build order: the next build index is loaded as the next level.
        Application.LoadLevel(Application.loadedLevel + 1);
        Time.timeScale = 1;
        AudioListener.pause = false;
    }
    public void LightUP()
    {
        // LightUP hides the back lights and LightDOWN shows them.
        backlights.SetActive(false);
    }
    public void LightDOWN()
    {
        backlights.SetActive(true);
    }
    public void PoliceLigh()
    {
        // Tests activeInHierarchy, so with an inactive parent the light counts as off and this
        // call activates it.
        if (policelight.activeInHierarchy)
        {
            policelight.SetActive(false);
        }
        else
        {
            policelight.SetActive(true);
        }
    }
}

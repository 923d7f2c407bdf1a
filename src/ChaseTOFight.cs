/*
 * Ends the chase phase when an object tagged ChaseCar enters this trigger. It enables the garage's
 * BoxCollider, activates the enemy robot, destroys the enemy car and pauses time behind an
 * instruction panel. OkBtn hides the panel and restores time scale 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChaseTOFight : MonoBehaviour
{
    public GameObject EnemyRobot;
    public GameObject enemycar;
    public GameObject garage;
    public GameObject InstructionPanel;
    public Text InstructiuonText;
    public void OkBtn()
    {
        Time.timeScale = 1;
        InstructionPanel.SetActive(false);

    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "ChaseCar")
        {

            garage.GetComponent<BoxCollider>().enabled = true;
            EnemyRobot.SetActive(true);
            Destroy(enemycar);
            // Time stays frozen until OkBtn runs, so the panel's button must call it.
            Time.timeScale = 0;
            InstructionPanel.SetActive(true);
            InstructiuonText.text = " Transform into robot form and Eliminate the Enemy Robots  ";
        }
    }
}

/*
 * Keeps the chase car's health as the fill of an Image. Trigger hits tagged Fire subtract 0.05 and
 * hits tagged enemypunch subtract 0.02. Once the fill reaches zero, Update shows the completed
 * panel, disables both controllers and pauses time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChaseCarLife : MonoBehaviour
{
   public Image CarLife;
    public GameObject Completedpanel;
    public GameObject RccConstroller;
  public   GameObject RobotController;
    void Start()
    {


    }
    void Update()
    {
        // Image clamps fillAmount to the 0 to 1 range, so repeated hits settle on exactly 0 and
        // this equality test can match.
        if (CarLife.fillAmount == 0)
        {
          Completedpanel.SetActive(true);
            RccConstroller.SetActive(false);
            RobotController.SetActive(false);
            Time.timeScale = 0;
        }

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Fire")
        {
            CarLife.fillAmount -= 0.05f;
        }
        if (col.gameObject.tag == "enemypunch")
        {
            CarLife.fillAmount -= 0.02f;
        }

    }
}

/*
 * Fails the level when an object tagged ChaseCar enters this trigger. Unless NoAdsPrefs is 1, it
 * shows an interstitial ad. It then shows the Fail panel, hides the minimap and both controllers,
 * and pauses time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameover : MonoBehaviour
{
    public GameObject Fail;
    public GameObject RccConstroller;
    public GameObject RobotController;
    public GameObject Minimap;
 
    // Use this for initialization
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
            // GetInt returns 0 for a missing key, so the ad shows until the preference is saved as
            // 1.
            if(PlayerPrefs.GetInt("NoAdsPrefs") != 1)
 {
                ConsoliAds.Instance.ShowInterstitial(3);
            }
            Fail.SetActive(true);
            Minimap.SetActive(false);
            RccConstroller.SetActive(false);
            RobotController.SetActive(false);
            Time.timeScale = 0;
        }
    }

}

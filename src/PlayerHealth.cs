/*
 * Tracks player health as an Image fill amount. Each trigger hit by an object tagged EnemyBullet
 * removes 0.005, so 200 hits empty the bar, and each hit shows a spark object for half a second.
 * At 0, Update hides the joystick and controls, sets TankShooting.whengameover, slows time to 0.3,
 * plays the death animation and greys every camera. Over then requests an interstitial when ads
 * are on, opens the fail panel and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {

    public Image PlayrHealth;
    public GameObject robot;
    public GameObject Controls;
    public GameObject sparkparticle;
    public GameObject Failpanel;
    public GameObject minimap;
    public GameObject Joystick;
    public GameObject[] cameras;
	
	// Use this for initialization
	void Start () {
        for (int a = 0; a < cameras.Length; a++)
        {
            cameras[a].GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = false;
        }
        PlayrHealth.fillAmount = 1;
	}
	
	// Update is called once per frame
	void Update () {
        // Unity clamps fillAmount to 0..1, so repeated subtraction lands exactly on 0 instead of
        // going below it.
        if (PlayrHealth.fillAmount == 0)
        {
			Joystick.SetActive(false);
            TankShooting.whengameover = true;
            // Over waits 0.7 s of scaled time, which at 0.3 scale is about 2.3 real seconds.
            Time.timeScale = 0.3f;
			robot.GetComponent<Animation>().Play("death");
            robot.GetComponent<Animation>().Stop("idle");
            robot.GetComponent<Animation>().Stop("eat");
            robot.GetComponent<Animation>().Stop("walk");
            Controls.SetActive(false);
            for (int a = 0; a < cameras.Length; a++)
            {
                cameras[a].GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = true;
            }
            StartCoroutine("Over");
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "EnemyBullet")
        {
            sparkparticle.SetActive(true);
            Destroy(col.gameObject);
            PlayrHealth.fillAmount -= 0.005f;
            // Each hit starts its own UUut, so an earlier one can hide the spark before a later
            // hit's half second is over.
            StartCoroutine("UUut");
        }
    }

    IEnumerator UUut()
    {
        yield return new WaitForSeconds(0.5f);
        sparkparticle.SetActive(false);
        StopCoroutine("UUut");
    }



    IEnumerator Over()
    {
        yield return new WaitForSeconds(0.7f);
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
        minimap.SetActive(false);
        Failpanel.SetActive(true);
        Time.timeScale = 0;
        // Update would start the death again every frame while the bar is empty.
        enabled = false;
        StopCoroutine("Over");
    }
}

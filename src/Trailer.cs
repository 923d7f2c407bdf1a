/*
 * Starts the ad and analytics SDKs, keeps the screen awake and runs a timed sequence. After 7 s a
 * bullet appears and the main camera turns off. Two seconds later time scale doubles and a second
 * camera and an explosion appear. The scene at build index 1 loads after a further wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameAnalyticsSDK;

public class Trailer : MonoBehaviour {

    public GameObject bullet;
    public GameObject Explotiontnk;
    public GameObject maincam, thesrrcam;

	// Use this for initialization
	void Start () {
        ConsoliAds.Instance.initialize(true);
        GameAnalytics.Initialize();
        StartCoroutine("traileroff");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator traileroff()
    {
        yield return new WaitForSeconds(7.0f);
        bullet.SetActive(true);
        maincam.SetActive(false);
        yield return new WaitForSeconds(2.0f);
        Time.timeScale = 2f;
        thesrrcam.SetActive(true);
        Explotiontnk.SetActive(true);
        bullet.SetActive(false);
        // At timeScale 2 this wait lasts about 2.5 real seconds.
        yield return new WaitForSeconds(5.0f);
        Application.LoadLevel(1);
        StopCoroutine("traileroff");
    }
}

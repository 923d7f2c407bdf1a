/*
 * Keeps the screen awake and hides every object in Arreay. After six seconds it shows them again
 * and turns off this object's camera and audio listener.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Movie : MonoBehaviour {

    public GameObject[] Arreay;

	// Use this for initialization
	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Reset to 1 first because the six-second wait runs on scaled time and would stall at 0.
        Time.timeScale = 1;
        for (int a = 0; a < Arreay.Length; a++)
        {
            Arreay[a].SetActive(false);
        }
        StartCoroutine("movieclose");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator movieclose()
    {
        yield return new WaitForSeconds(6.0f);
        Time.timeScale = 1;
        for (int a = 0; a < Arreay.Length; a++)
        {
            Arreay[a].SetActive(true);
        }
        gameObject.GetComponent<AudioListener>().enabled = false;
        gameObject.GetComponent<Camera>().enabled = false;
    }
}

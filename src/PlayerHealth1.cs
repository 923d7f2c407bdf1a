/*
 * Tracks health on an Image fill that loses 0.005 per EnemyBullet trigger hit, so 200 hits empty
 * it. At 0, Update makes CAr's Rigidbody kinematic, shows cardestroy, hides Rcccanvas, greys every
 * camera and starts Over. Four seconds later Over makes the body non-kinematic again, requests an
 * interstitial unless ads are removed, opens the fail panel and stops time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth1 : MonoBehaviour {

    public Image PlayrHealth;
    public GameObject Rcccanvas;
    public GameObject sparkparticle;
    public GameObject Failpanel;
    public GameObject minimap;
    public GameObject cardestroy;
    public GameObject CAr;
    public GameObject[] cameras;
	
	// Use this for initialization
	void Start () {
        cardestroy.SetActive(false);
        for (int a = 0; a < cameras.Length; a++)
        {
            cameras[a].GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayrHealth.fillAmount == 0)
        {
            CAr.GetComponent<Rigidbody>().isKinematic = true;
            // Set at the moment of death; Over clears it just before time stops.
            TankShooting.whengameover = true;
            cardestroy.SetActive(true);
            Rcccanvas.SetActive(false);
            for (int a = 0; a < cameras.Length; a++)
            {
                cameras[a].GetComponent<UnityStandardAssets.ImageEffects.Grayscale>().enabled = true;
            }
            StartCoroutine("Over");
            // Update stops here, so Over starts once and the car stays free after Over frees it.
            enabled = false;
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "EnemyBullet")
        {
            Destroy(col.gameObject);
            PlayrHealth.fillAmount -= 0.005f;
           
        }
    }

    IEnumerator Over()
    {
        // Time scale is not changed before this point, so the wait is four seconds at whatever
        // scale is current.
        yield return new WaitForSeconds(4.0f);
        CAr.GetComponent<Rigidbody>().isKinematic = false;
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
        minimap.SetActive(false);
        Failpanel.SetActive(true);
        TankShooting.whengameover = false;
        Time.timeScale = 0;
        StopCoroutine("Over");
    }
}

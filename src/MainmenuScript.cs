/*
 * Drives the start menu by toggling panels and reading PlayerPrefs flags. Start shows a banner and
 * the purchase panel unless NoAdsPrefs is 1. Update then rechecks three purchase flags every frame
 * and hides the ad and purchase buttons that match them. Playy shows a loading object for three
 * seconds before the level select. StartGame stores the chosen level and loads it three seconds
 * later, requesting an interstitial first when ads are on. The purchase handlers only forward to
 * Purchaser.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainmenuScript : MonoBehaviour {

    public GameObject Startpanel;
    /// <summary>
    /// BtnSound turns ButtonSoundd on, and most other handlers turn it off again.
    /// </summary>
    public GameObject ButtonSoundd, Loadingpanel, SelectLevel, NoAdsButton, RemoveEverythingbtn, UnlockLevlsBTn;
    public GameObject RemoveEveryPanel;
    public GameObject Fazooloading;
    public GameObject NoAdsButton2;
    /// <summary>
    /// Set by StartGame and read only when load finishes its three-second wait.
    /// </summary>
    int levelToLoad;

	// Use this for initialization
	 void Start () {
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
        {
            ConsoliAds.Instance.ShowBanner(0);
            RemoveEveryPanel.SetActive(true);
        }
        else
        {
            RemoveEveryPanel.SetActive(false);
        }
        Startpanel.SetActive(true);
    }

    public void BtnSound()
    {
        ButtonSoundd.SetActive(true);
    }

    void Update()
    {
        // Checked every frame, so a flag written while the menu is open takes effect on the next
        // frame without reloading the scene.
        if (PlayerPrefs.GetInt("NoAdsPrefs") == 1)
        {
            ConsoliAds.Instance.HideBanner();
            NoAdsButton.SetActive(false);
            NoAdsButton2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("UnlockedAllelves") == 1)
        {
            UnlockLevlsBTn.SetActive(false);
        }

        // This flag hides everything the other two flags hide, plus the purchase buttons and the
        // purchase panel.
        if (PlayerPrefs.GetInt("UNLOCKEDEVERYTHING") == 1)
        {
            ConsoliAds.Instance.HideBanner();
            NoAdsButton.SetActive(false);
            NoAdsButton2.SetActive(false);
            RemoveEverythingbtn.SetActive(false);
            UnlockLevlsBTn.SetActive(false);
            RemoveEveryPanel.SetActive(false);
        }

    }

    public void NoEvery()
    {
        ButtonSoundd.SetActive(false);
        RemoveEveryPanel.SetActive(false);
    }

    public void RAte()
    {
        ButtonSoundd.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.policerobotdog");
    }

    public void More()
    {
        ButtonSoundd.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio&hl=en");
    }


    IEnumerator selctlevel()
    {
        // This wait uses scaled time, so with Time.timeScale at 0 it would never finish.
        yield return new WaitForSeconds(3.0f);
        SelectLevel.SetActive(true);
        Fazooloading.SetActive(false);
        StopCoroutine("selctlevel");
    }

    public void Playy()
    {
        // Together with the check in load, going from Playy to StartGame requests two
        // interstitials when ads are on.
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        ButtonSoundd.SetActive(false);
        Fazooloading.SetActive(true);
        Startpanel.SetActive(false);
        StartCoroutine("selctlevel");
    }

    public void BackTostartPanel()
    {
        ButtonSoundd.SetActive(false);
        Startpanel.SetActive(true);
        SelectLevel.SetActive(false);
    }

    /// <summary>
    /// level is passed to Application.LoadLevel as a build index, so StartGame(3) loads scene 3
    /// after the three-second delay.
    /// </summary>
    public void StartGame(int level)
    {
        SelectLevel.SetActive(false);
        Loadingpanel.SetActive(true);
        levelToLoad = level;
        StartCoroutine("load");

    }
    IEnumerator load()
    {
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        yield return new WaitForSeconds(3.0f);
        Application.LoadLevel(levelToLoad);
        StopCoroutine("load");
    }

    /// <summary>
    /// Nothing changes here directly; Update reacts once the matching PlayerPrefs flag is 1.
    /// </summary>
    public void RemoveAd()
    {
        ButtonSoundd.SetActive(false);
        Purchaser.Instance.BuyNoAds();

    }

    public void RemoveeVERYTHING()
    {
        ButtonSoundd.SetActive(false);
        Purchaser.Instance.BuyUnlockedeverything();
    }

    public void RemoveeALLLEVEWLS()
    {
        ButtonSoundd.SetActive(false);
        Purchaser.Instance.BuyUnlockedall();
    }

}

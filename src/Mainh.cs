/*
 * Runs a main menu with four modes of three levels each. Playy opens the mode list, ModeN opens
 * that mode's level panel and Backbuton returns to the list. Escape opens an exit confirmation
 * answered by YesExit or NoExit. Each ModeNlevelM handler sets one of twelve static flags, shows
 * the loading panel and starts Loadingg. Loadingg may show an ad, hides the level panels, waits 2
 * s and loads the scene numbered by the set flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mainh : MonoBehaviour
{
   public GameObject Startpanel;
    public GameObject ButtonSoundd;
    public GameObject Loadingpanel;
    public GameObject SelectLevel;
    /// <summary>
    /// Flag k selects scene k. Mode m, level l maps to scene 3 * (m - 1) + l, so Mode3level2 sets
    /// eight and loads scene 8.
    /// </summary>
    public static bool one, two, three,four,five,six,seven,eight,nine,ten,eleven,twelve;
    /// <summary>
    /// The level panels of modes 1 to 4; Loadingg and Backbuton turn all four off before moving on.
    /// </summary>
    public GameObject firstmode, secondmode, thirdmode,fourthmode;
    public GameObject ExitPanel;
    void Start()
    {
 
    }

    // Update is called once per frame
    void Update()
    {
        // On Android the back button reports as KeyCode.Escape, so it also opens the exit panel on
        // device.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitPanel.SetActive(true);
          
        }
      
    }
    public void YesExit()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
      
    }
    public void NoExit()
    {
      
        ExitPanel.SetActive(false);
    }
    public void BtnSound()
    {
      

        // Each other handler switches this object off first, so every BtnSound call turns it on
        // from an off state.
        ButtonSoundd.SetActive(true);

       

    }
    public void BackTostartPanel()
    {
        ButtonSoundd.SetActive(false);
        Startpanel.SetActive(true);
        // SelectLevel is the mode list here; hiding it stops it from staying on top of the start
        // panel.
        SelectLevel.SetActive(false);
    }
    public void Playy()
    {
        // Shows the mode list and hides the start panel; BackTostartPanel reverses both.
        SelectLevel.SetActive(true);
        ButtonSoundd.SetActive(false);
        Startpanel.SetActive(false);
    }
   
    public void RAte()
    {
        ButtonSoundd.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.superherorobotepicbattle3D");
    }
    public void More()
    {
        ButtonSoundd.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Mode1()
    {
        // Each ModeN swaps the mode list for that mode's level panel; Backbuton turns every level
        // panel off and shows the list again.
        SelectLevel.SetActive(false);
        firstmode.SetActive(true);
    }
   
    public void Mode2()
    {
        SelectLevel.SetActive(false);
        secondmode.SetActive(true);
    }
    public void Mode3()
    {
        SelectLevel.SetActive(false);
        thirdmode.SetActive(true);
    }
    public void Mode4()
    {
        SelectLevel.SetActive(false);
        fourthmode.SetActive(true);
    }

   
    public void Mode1level1()
    {
       
        // Every flag is written so only this level's flag ends up true, since the flags are static
        // and keep earlier values across scene loads.
        one = true;
        two = false;
        three = false;
        four= false;
        five = false;
        six = false;
        seven = false;
        eight = false;
        nine = false;
        ten = false;
        eleven = false;
        twelve = false;
       
        Loadingpanel.SetActive(true);
        // Started by its string name; StopCoroutine(string) at the end of Loadingg matches only
        // coroutines started this way.
        StartCoroutine("Loadingg");
    }
    public void Mode1level2()
    {

        one = false;
        two = true;
        three = false;
        four = false;
        five = false;
        six = false;
        seven = false;
        eight = false;
        nine = false;
        ten = false;
        eleven = false;
        twelve = false;
   
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode1level3()
    {

        one = false;
        two = false;
        three = true;
        four = false;
        five = false;
        six = false;
        seven = false;
        eight = false;
        nine = false;
        ten = false;
        eleven = false;
        twelve = false;
      
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode2level1()
    {
        one = false;
        two = false;
       three= false;
        // Mode 2 uses flags four to six, which load scenes 4 to 6.
        four = true;
        five = false;
        six = false;
        seven = false;
        eight = false;
        nine = false;
        ten = false;
        eleven = false;
        twelve = false;
      
       
      
        Loadingpanel.SetActive(true);
      StartCoroutine("Loadingg");
    }
    public void Mode2level2()
    {
        one = false;
        two = false;
        three = false;
        four = false;
        five = true;
        six = false;
        seven = false;
        eight = false;
        nine = false;
        ten = false;
        eleven = false;
        twelve = false;
      
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode2level3()
    {
        one = false;
        two = false;
        three = false;
        four = false;
        five = false;
        six = true;
        seven = false;
        eight = false;
        nine = false;
        ten = false;
        eleven = false;
        twelve = false;
      
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode3level1()
    {
        one = false;
        two = false;
        three = false;
        four = false;
        five = false;
        six = false;
        // Mode 3 uses flags seven to nine, which load scenes 7 to 9.
        seven = true;
        eight = false;
        nine = false;
        ten = false;
        eleven = false;
        twelve = false;
      
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode3level2()
    {
        one = false;
        two = false;
        three = false;
        four = false;
        five = false;
        six = false;
        seven = false;
        eight = true;
        nine = false;
        ten = false;
        eleven = false;
        twelve = false;
       
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode3level3()
    {
        one = false;
        two = false;
        three = false;
        four = false;
        five = false;
        six = false;
        seven = false;
        eight = false;
        nine = true;
        ten = false;
        eleven = false;
        twelve = false;
    
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode4level1()
    {
        one = false;
        two = false;
        three = false;
        four = false;
        five = false;
        six = false;
        seven = false;
        eight = false;
        nine = false;
        // Mode 4 uses flags ten to twelve, which load scenes 10 to 12, the indices for which
        // Level1Instructions shows the shooting text.
        ten = true;
        eleven = false;
        twelve = false;
       
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode4level2()
    {
        one = false;
        two = false;
        three = false;
        four = false;
        five = false;
        six = false;
        seven = false;
        eight = false;
        nine = false;
        ten = false;
        eleven = true;
        twelve = false;
       
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Mode4level3()
    {
        one = false;
        two = false;
        three = false;
        four = false;
        five = false;
        six = false;
        seven = false;
        eight = false;
        nine = false;
        ten = false;
        eleven = false;
        twelve = true;
       
        Loadingpanel.SetActive(true);
        StartCoroutine("Loadingg");
    }
    public void Backbuton()
    {
        // All four panels are turned off, since this class does not record which mode is open.
        firstmode.SetActive(false);
        secondmode.SetActive(false);
        thirdmode.SetActive(false);
        fourthmode.SetActive(false);
        SelectLevel.SetActive(true);
    }
   
    IEnumerator Loadingg()
    {
		// GetInt gives 0 for a missing key, so the interstitial shows unless NoAdsPrefs was saved
		// as 1.
		if(PlayerPrefs.GetInt("NoAdsPrefs") != 1){
		ConsoliAds.Instance.ShowInterstitial(1);
	}
        // The level panels are hidden before the wait, so the loading panel is what stays on
        // screen for the 2 s.
        firstmode.SetActive(false);
        secondmode.SetActive(false);
        thirdmode.SetActive(false);
        fourthmode.SetActive(false);
      
        // WaitForSeconds runs on scaled time, so the load happens only while Time.timeScale is
        // above 0.
        yield return new WaitForSeconds(2f);
        // Each flag is tested in order, and the handlers above leave exactly one true, so one
        // LoadLevel call is made; for example, twelve loads scene 12.
        if(one==true)
        {
            Application.LoadLevel(1);
        }
        if(two==true)
        {
            Application.LoadLevel(2);
        }
        if(three==true)
        {
            Application.LoadLevel(3);
        }
        if(four==true)
        {
            Application.LoadLevel(4);
        }
        if (five == true)
        {
            Application.LoadLevel(5);
        }
        if(six==true)
        {
            Application.LoadLevel(6);
        }
        if (seven == true)
        {
            Application.LoadLevel(7);
        }
        if (eight == true)
        {
            Application.LoadLevel(8);
        }
        if (nine == true)
        {
            Application.LoadLevel(9);
        }
        if (ten == true)
        {
            Application.LoadLevel(10);
        }
        if (eleven == true)
        {
            Application.LoadLevel(11);
        }
        if (twelve == true)
        {
            Application.LoadLevel(12);
        }
        // Ends the coroutine that was started by name; the iterator also ends at this point.
        StopCoroutine("Loadingg");
    }
}

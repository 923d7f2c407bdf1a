/*
 * Runs a menu with a start panel, a two-page vehicle selector and a level list. counter tracks the
 * selector page: Next and previous step it, and Update wraps it and shows Play or Unlock for the
 * page. Page 2 shows Play only once the saved car2 key is 2, which Unlock sets by spending 500 of
 * the saved score. Each LevelN button sets its static flag, shows the loading panel and starts
 * Loadingg. Loadingg may show an ad, waits 2 s and loads the scene whose flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
   public GameObject Startpanel;
    public GameObject ButtonSoundd;
    public GameObject Loadingpanel;
    public GameObject SelectLevel;
      /// <summary>
      /// Page index 1 or 2; the values 0 and 3 last only until the next Update wraps them.
      /// </summary>
      public static int counter;
    /// <summary>
    /// Each LevelN button sets its flag. Start clears them all, so after a return to this menu only
    /// the level picked there loads.
    /// </summary>
    public static bool one,two,three,four,five,six,seven,eight,nine,ten;
    public Text   scoretxt;
    /// <summary>
    /// Cached copy of the saved score; Update reloads it every frame, and Unlock both spends it and
    /// writes it back.
    /// </summary>
    float score;
    public GameObject Playbtn;
    public GameObject unlockbtn;
    // Use this for initialization
    void Start()
    {
        // Reads 0 when no score has been saved yet.
        score = PlayerPrefs.GetFloat("score");
        Startpanel.SetActive(true);
        counter = 1;
        one = two = three = four = five = six = seven = eight = nine = ten = false;

    }

    // Update is called once per frame
    void Update()
    {
        score = PlayerPrefs.GetFloat("score");
        // The cast truncates, so 499.9 shows as 499.
        scoretxt.text = ((int)score).ToString();
        // Wrapping: previous from page 1 gives 0, which becomes page 2, and Next from page 2 gives
        // 3, which becomes page 1.
        if(counter==0)
        {
            counter = 2;
        }
        if(counter==1)
        {
            unlockbtn.SetActive(false);
            Playbtn.SetActive(true);
        }
        if (counter == 2)
        {
            // car2 is 2 only after a successful Unlock; any other stored value, including none,
            // keeps the Unlock button showing.
            if (PlayerPrefs.GetInt("car2") == 2)
            {
                Playbtn.SetActive(true);
                unlockbtn.SetActive(false);
            }
            else
            {
                Playbtn.SetActive(false);
                unlockbtn.SetActive(true);
            }
        }
        if(counter==3)
       {
            counter = 1;
       }
      
    }
    public void BtnSound()
    {
      

        // BtnSound switches the sound object on, and each other handler switches it off first, so
        // a later BtnSound can turn it on again.
        ButtonSoundd.SetActive(true);

       

    }
    public void Playy()
    {
        ButtonSoundd.SetActive(false);
        Startpanel.SetActive(false);
    }
    public void RAte()
    {
        ButtonSoundd.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.citybikeanimaltransport");
    }
    public void More()
    {
        ButtonSoundd.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void BackTostartPanel()
    {
        ButtonSoundd.SetActive(false);
        Startpanel.SetActive(true);
    }
    public void Next()
    {
        ButtonSoundd.SetActive(false);
        counter++;

    }
    public void previous()
    {
        ButtonSoundd.SetActive(false);
        counter--;

    }
    public void StartGame()
    {
        ButtonSoundd.SetActive(false);
        SelectLevel.SetActive(true);
    }
    IEnumerator Loadingg()
    {
		// GetInt returns 0 for a missing key, so the interstitial shows unless NoAdsPrefs was
		// saved as 1.
		if(PlayerPrefs.GetInt("NoAdsPrefs") != 1){
		ConsoliAds.Instance.ShowInterstitial(1);
	}
        SelectLevel.SetActive(false);
        // WaitForSeconds counts scaled time, so the load happens only once Time.timeScale is above
        // 0.
        yield return new WaitForSeconds(2f);
        // Scene index equals level number: flag one loads scene 1, and so on up to ten loading
        // scene 10.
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
    }
    public void Level1()
    {
        one = true;
        // The loading panel stays up until the scene changes; nothing in this class hides it
        // again.
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level2()
    {
        two = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level3()
    {
        three = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level4()
    {
        four = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level5()
    {
        five = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level6()
    {
        six = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level7()
    {
        seven = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level8()
    {
        eight = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level9()
    {
        nine = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Level10()
    {
        ten = true;
        Loadingpanel.SetActive(true);
        StartCoroutine(Loadingg());
    }
    public void Unlock()
    {
        ButtonSoundd.SetActive(false);
        // Unlock needs page 2 and at least 500 saved. For example, 730 leaves 230, which is saved
        // along with car2 = 2, so the next Update swaps Unlock for Play.
        if (score >= 500 && counter == 2)
        {
            score = score - 500;
            PlayerPrefs.SetInt("car2", 2);
            PlayerPrefs.SetFloat("score", score);
        }
    }

}

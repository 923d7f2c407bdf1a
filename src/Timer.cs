/*
 * Counts timer down by scaled time and displays it with no decimals, turning the text red below
 * 10. Once the value is below 0, it requests an interstitial unless ads are removed, opens the
 * game-over panel, hides the text and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    public float timer;
    public Text Text;
    public GameObject gameoverpanel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        Text.color = Color.white;
        Text.text = timer.ToString("0");
        if (timer >= 0)
        {
            timer -= Time.deltaTime;
        }
        if (timer < 10)
        {
            Text.color = Color.red;
        }
        if (timer < 0)
        {
            if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
            {
                ConsoliAds.Instance.ShowInterstitial(3);
            }
            gameoverpanel.SetActive(true);
            Text.enabled = false;
            ResetTimer();
        }
	}

    void ResetTimer()
    {
        // Setting it to exactly 0 keeps the game-over branch from running again, because 0 is not
        // below 0 and a zero time scale subtracts nothing.
        timer = 0;
        Time.timeScale = 0;
    }
}

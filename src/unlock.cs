/*
 * Each frame, hides the objects level2 through level10 according to PlayerPrefs. If key
 * selectedlevelN holds N, the object for level N+1 is hidden, for N from 1 to 9. When
 * UnlockedAllelves is 1, all nine keys are written first, so all nine objects are hidden.
 */
using UnityEngine;

public class unlock : MonoBehaviour {

    public GameObject level2, level3, level4, level5, level6, level7, level8, level9, level10;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("UnlockedAllelves") == 1)
        {
            // These writes repeat every frame while the flag is set, rewriting the same values
            // each time.
            PlayerPrefs.SetInt("selectedlevel1", 1);
            PlayerPrefs.SetInt("selectedlevel2", 2);
            PlayerPrefs.SetInt("selectedlevel3", 3);
            PlayerPrefs.SetInt("selectedlevel4", 4);
            PlayerPrefs.SetInt("selectedlevel5", 5);
            PlayerPrefs.SetInt("selectedlevel6", 6);
            PlayerPrefs.SetInt("selectedlevel7", 7);
            PlayerPrefs.SetInt("selectedlevel8", 8);
            PlayerPrefs.SetInt("selectedlevel9", 9);
        }
        // For example, selectedlevel3 holding 3 hides level4. Any other stored value, including 0
        // for a missing key, leaves the object as it is.
        if (PlayerPrefs.GetInt("selectedlevel1") == 1)
        {
            level2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("selectedlevel2") == 2)
        {
            level3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("selectedlevel3") == 3)
        {
            level4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("selectedlevel4") == 4)
        {
            level5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("selectedlevel5") == 5)
        {
            level6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("selectedlevel6") == 6)
        {
            level7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("selectedlevel7") == 7)
        {
            level8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("selectedlevel8") == 8)
        {
            level9.SetActive(false);
        }
        if (PlayerPrefs.GetInt("selectedlevel9") == 9)
        {
            level10.SetActive(false);
        }
    }
}

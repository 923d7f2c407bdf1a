using UnityEngine;

/// <summary>
/// In-app purchases. Each Buy asks the store, and only a paid purchase saves the flags that the
/// menus and levels read.
/// </summary>
public class Purchaser : MonoBehaviour {

    public static Purchaser Instance;

	void Awake () {
        Instance = this;
	}

    public void BuyNoAds()
    {
        if (AppStore.Buy("noads"))
        {
            PlayerPrefs.SetInt("NoAdsPrefs", 1);
        }
    }

    public void BuyUnlockedall()
    {
        if (AppStore.Buy("unlockalllevels"))
        {
            PlayerPrefs.SetInt("UnlockedAllelves", 1);
        }
    }

    public void BuyUnlockedeverything()
    {
        if (AppStore.Buy("unlockeverything"))
        {
            PlayerPrefs.SetInt("NoAdsPrefs", 1);
            PlayerPrefs.SetInt("UnlockedAllelves", 1);
            PlayerPrefs.SetInt("UNLOCKEDEVERYTHING", 1);
        }
    }
}

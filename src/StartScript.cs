using UnityEngine;

public class StartScript : MonoBehaviour {

    public GameObject[] multipleitem;

    // Use this for initialization
    void Start () {
        // timeScale carries over between scene loads, and pause or game-over screens leave it at
        // 0, so it is restored here.
        Time.timeScale = 1;
        for (int a = 0; a < multipleitem.Length; a++)
        {
            multipleitem[a].SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

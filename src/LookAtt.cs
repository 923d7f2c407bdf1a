/*
 * Turns this object each frame to face one entry of target. The entry is picked by the static
 * index changer, based on the distance to the previous pick and the static bl_MiniMap.i.
 */
using UnityEngine;

public class LookAtt : MonoBehaviour
{
    private Transform Player;
    public static int changer = 0;
    public GameObject[] target;
	// Use this for initialization
	void Start () {
        // changer is static, so the first pick uses whatever value the last instance left there,
        // or 0 on first load.
        Player = target[changer].transform;
    }
	
	// Update is called once per frame
	void Update () {
        float distance = Vector3.Distance(gameObject.transform.position, Player.position);
      // When i is 0, a distance under 5 picks entry 0 and anything else picks 1. When i is 1,
      // under 10 picks 2 and over 10 picks 3, while exactly 10 keeps the old index. target needs
      // at least four entries when i is 1.
      if(bl_MiniMap.i==0)
       {
            if (distance<5)
            {
                changer = 0;
            }
            else
            {
                changer = 1;
            }
        }
        if(bl_MiniMap.i==1)
        {
            if (distance<10)
            {
                changer = 2;
            }
            else if(distance>10)
            {
                changer = 3;
            }
        }

        Player = target[changer].transform;
        transform.LookAt(Player);

    }
}

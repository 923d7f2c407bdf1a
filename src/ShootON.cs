using UnityEngine;

/// <summary>
/// Trigger zone that sets the shared EnemyShoot.chalao flag while a Player-tagged collider is
/// inside. Any Player leaving clears it.
/// </summary>
public class ShootON : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            EnemyShoot.chalao = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            EnemyShoot.chalao = false;
        }
    }
}

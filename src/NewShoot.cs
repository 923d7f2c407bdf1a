/*
 * Fires bullets while the static chalao flag is true; BasicAI2 is one of the scripts that sets it.
 * Each shot shows a flash object, waits 0.3 s, hides the flash and spawns a bullet pushed along
 * shootPosition's forward axis. The bullet is parented under the object named EnemyBullet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NewShoot : MonoBehaviour {

    public Rigidbody prefabBullet;
    public float shootForce;
    public Transform shootPosition;
    public static bool chalao;
    GameObject EnemyBullet;
    public GameObject ExplotionPostion;

	// Use this for initialization
	void Start () {
        EnemyBullet = GameObject.Find("EnemyBullet");
	}
	
	// Update is called once per frame
	void Update () {
        if (chalao)
        {
            // A new Sho starts on every frame the flag is on, so after the first 0.3 s bullets
            // come about one per frame.
            StartCoroutine("Sho");
        }
	}

    IEnumerator Sho()
    {
        ExplotionPostion.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Fire();
        StopCoroutine("Sho");
    }

    void Fire()
    {
        ExplotionPostion.SetActive(false);
        Rigidbody bullet = Instantiate(prefabBullet, shootPosition.position, shootPosition.rotation);
        bullet.AddForce(shootPosition.forward * shootForce);
        bullet.transform.parent = EnemyBullet.transform;
    }
}

/*
 * While the static chalao flag is set, each frame starts Sho. Sho shows ExplotionPostion and waits
 * one second. Fire then hides it again, spawns prefabBullet at shootPosition, pushes it along
 * shootPosition.forward by shootForce and parents the clone under the EnemyBullet object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShoot : MonoBehaviour {

    public Rigidbody prefabBullet;
    public float shootForce;
    public Transform shootPosition;
    public GameObject ExplotionPostion;
    
    public static bool chalao;
    GameObject EnemyBullet;


    // Use this for initialization
    void Start () {
        // Looked up by name once, because Fire parents every clone under it.
        EnemyBullet = GameObject.Find("EnemyBullet");
    }
    
    // Update is called once per frame
    void Update () {
        if (EnemyShoot.chalao)
        {
            StartCoroutine("Sho");
        }
    }

    IEnumerator Sho()
    {
        ExplotionPostion.SetActive(true);
        yield return new WaitForSeconds(1f);
        Fire();
        StopCoroutine("Sho");
         
    }
    void Fire()
    {
        ExplotionPostion.SetActive(false);
        Rigidbody clone = Instantiate(prefabBullet, shootPosition.position, shootPosition.rotation);
        clone.AddForce(shootPosition.forward * shootForce);
        clone.transform.parent = EnemyBullet.transform;
    }
}

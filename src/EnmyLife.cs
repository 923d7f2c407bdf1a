/*
 * Handles an enemy robot's health. A trigger hit tagged Fire sets losingHealth, FixedUpdate drains
 * healthh while the flag is set, and GGG clears the flag after 3 s. Once health reaches zero,
 * Update plays the death animation and stops the bot's shooting. After 5 s, Complete raises the
 * shared Counter and destroys the robot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnmyLife : MonoBehaviour
{
    public Animator Enemy;
    /// <summary>
    /// Static, so every instance shares one value, and each instance's Start resets it to 0.
    /// </summary>
    public static int Counter;
    public GameObject EnemyRobot;
    public TextMesh Enmyhelth;
    public float healthh;
    bool losingHealth;
    void FixedUpdate()
    {
        if (losingHealth == true)
        {
            // Lerp(0, 15, t) equals 15 * t for t between 0 and 1, so health drains at 15 per
            // second; with a 0.02 s physics step, each call removes 0.3.
            healthh -= Mathf.Lerp(0, 15, Time.deltaTime);
            // A new GGG starts on every step while draining, so the earliest one clears the flag 3
            // s after the hit.
            StartCoroutine("GGG");
        }
    }
    IEnumerator GGG()
    {
        yield return new WaitForSeconds(3f);
        losingHealth = false;
        StopCoroutine("GGG");
    }

    void Start()
    {

        Counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Enmyhelth.text = healthh.ToString("0");
        if (healthh <= 0f)
        {
            losingHealth = false;
            Enemy.SetBool("death", true);
            Enemy.SetBool("idle", false);
            EnemyRobot.GetComponent<BotNormalShooting>().enabled = false;
            // Disabling the bot leaves its repeating Shoot running, so a dead bot would keep firing.
            EnemyRobot.GetComponent<BotNormalShooting>().CancelInvoke("Shoot");


            StartCoroutine("Complete");


        }

    }
    IEnumerator Complete()
    {
        yield return new WaitForSeconds(5f);
        Counter++;
        Destroy(EnemyRobot);
        StopCoroutine("Complete");
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Fire")
        {
            losingHealth = true;
        }

    }
}

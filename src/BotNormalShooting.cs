/*
 * Drives an enemy bot that shoots at one target and steers toward another. Start schedules Shoot
 * to repeat after a 2 s delay, at a random interval of 1 to 2 s. Shoot fires only when the latest
 * Update check found the player within range. Each frame, Update turns the whole object to face
 * player when in range. It then steers myTransform toward Targetplayer by distance band: the outer
 * band only turns, the middle band turns and advances, and within stop it only turns.
 */
using UnityEngine;

public class BotNormalShooting : MonoBehaviour
{

    public Transform player;

    public float range = 50f;
    bool onRange;

    public float bulletImpulse = 100f;

    int speed;
    float stop = 3f;

    public Transform Targetplayer;
    public float m_MinLaunchForce = 50f;
    public float Range1 = 10f;
    public float Range2 = 10f;
    public float Rotationsped = 3f;
    public Transform myTransform;
    public int movespeed = 3;
    public Rigidbody projectile;

    void Awake()
    {

    }
    void Start()
    {
        // The interval is drawn once per bot and never changes afterwards, so bots started
        // together fall out of step.
        float repeatingTime = Random.Range(1f, 2f);
        InvokeRepeating("Shoot", 2f, repeatingTime);

    }

    void Shoot()
    {
        if (onRange)
        {
            // The bullet spawns at the bot's own pose, so the impulse below pushes it along the
            // direction LookAt last set.
            Rigidbody bullet = Instantiate(projectile, transform.position, transform.rotation);
            bullet.AddForce(transform.forward * bulletImpulse, ForceMode.Impulse);
            // Each bullet is removed 2 s after spawning, whether or not it hits anything.
            Destroy(bullet.gameObject, 2f);
        }
    }

    void Update()
    {
        onRange = Vector3.Distance(transform.position, player.position) < range;

        if (onRange)
        {
            transform.LookAt(player);
        }



        float distance = Vector3.Distance(myTransform.position, Targetplayer.position);


        // With the defaults Range1 = Range2 = 10 and stop = 3: at exactly 10 only this branch
        // matches, at 6 the next one turns and moves, at 2 the last one only turns, and beyond 10
        // no branch runs.
        if (distance <= Range2 && distance >= Range1)
        {
            // Slerp by Rotationsped * deltaTime eases the turn instead of snapping; at 3 and 60
            // fps each frame closes about 5% of the remaining angle.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Targetplayer.position - myTransform.position), Rotationsped * Time.deltaTime);
        }

        else if (distance <= Range1 && distance > stop)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Targetplayer.position - myTransform.position), Rotationsped * Time.deltaTime);
            // Movement follows the current facing, not the line to the target, so the path curves
            // while the turn catches up.
            myTransform.position += myTransform.forward * movespeed * Time.deltaTime;

        }
        else if (distance <= stop)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(Targetplayer.position - myTransform.position), Rotationsped * Time.deltaTime);
        }
    }
}

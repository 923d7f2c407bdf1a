/*
 * Drives a navmesh enemy through a three-state machine. Update picks the target from the static
 * index i, measures the distance and sets the state. The FSM coroutine, started once in Start,
 * applies that state each frame by walking waypoints, chasing or standing still. Fire-tagged
 * triggers cut the health image's fill, and at zero fill the static xyz flag freezes state changes
 * for every instance until Complete bumps the shared counters and destroys the enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace UnityStandardAssets.Characters.ThirdPerson
{
[RequireComponent(typeof (NavMeshAgent))]
	[RequireComponent(typeof (ThirdPersonCharacter))]

public class BasicAI : MonoBehaviour
{
	public enum State
	{
		PETROL,
		CHASE,
		IDLE,
	}
		
    public static int counter;

    public float Enemyhealth;
    public Image EnemyHealth;
    public NavMeshAgent agent;
    public ThirdPersonCharacter character;
    public GameObject Gameover;
    public GameObject GameComplete;
    public GameObject cubee;
    public Transform Targetplayer;

    /// <summary>
    /// Static index shared by all instances; only 0 and 1 pick a Target entry, and any other value
    /// keeps the previous Targetplayer.
    /// </summary>
    public static int i;
    public Transform[] Target;

    bool readyToChase;

    /// <summary>
    /// While true, Update skips all distance-based state changes; it is set at zero health and
    /// cleared by Complete.
    /// </summary>
    public static bool xyz;

    public GameObject[] boat;

    public State state;
    public bool alive;

    public GameObject[] waypoints;
    private int waypointInd;

    public float patrolspeed = 0.5f;
    public float chasespeed = 1f;
    public float range = 20.0f;

    void Start()
    {
        counter = 0;
        i = 0;

        agent = GetComponent<NavMeshAgent>();
        character = GetComponent<ThirdPersonCharacter>();

        // The agent moves the transform itself but leaves the rotation alone.
        agent.updatePosition = true;
        agent.updateRotation = false;

        state = State.PETROL;

        alive = true;

        StartCoroutine("FSM");

    }

    void Update()
    {
        
        
        if (i == 0)
        {
            Targetplayer = Target[0];
        }
        if (i == 1)
        {
            
            Targetplayer = Target[1];
        }
        
        // With range 20, a distance of 25 gives PETROL, and 15 sets readyToChase so CHASE follows
        // on the next frame. A distance of 8 gives IDLE with LookAtt on, and exactly 10 also falls
        // into the IDLE branch.
        float distance = Vector3.Distance(gameObject.transform.position, Targetplayer.position);
        if (distance <= range && xyz == false)
        {


            // readyToChase is set on an earlier frame, so CHASE starts one frame after entering the
            // 10-to-range band.
            if (readyToChase)
                state = State.CHASE;
            
            

            if (distance <=10 && xyz == false )
            {
                readyToChase = false;
                state = State.IDLE;
                gameObject.GetComponent<LookAtt>().enabled = true;
            }
            
            else if (distance >=10 && xyz == false)
            {
                gameObject.GetComponent<LookAtt>().enabled = false;
                EnemyShoot.chalao = true;
                readyToChase = true;

            }
            
            
        }
        else if (distance >= range && xyz == false)
        {
            gameObject.GetComponent<LookAtt>().enabled = false;
            state = State.PETROL;
        }
        
        
        
        // Speeds are zeroed so that Patrol and Chase stop moving the agent during the three-second
        // wait before Complete.
        if (EnemyHealth.fillAmount == 0)
        {

           
           
            xyz = true;
            Destroy(cubee);
            EnemyShoot.chalao = false;
            readyToChase = false;
            chasespeed = 0;
            patrolspeed = 0;
            StartCoroutine("Complete");

          


        }

    }
    IEnumerator Complete()
    {

        yield return new WaitForSeconds(3);
        // Clearing the shared flag lets other instances react to distance again.
        xyz = false;
        EnemyShoot.chalao = true;
        readyToChase = true;
        counter++;
        Genral.Enemycounter++;
        Destroy(this.gameObject);

        StopCoroutine("Complete");
    }

    IEnumerator Fail()
    {

        yield return new WaitForSeconds(3);

        Gameover.SetActive(true);
        if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
            ConsoliAds.Instance.ShowInterstitial(3);

        AudioListener.pause = true;

        Time.timeScale = 0;
        StopCoroutine("Fail");
    }

    void Idle()
    {
        // Speed 0 holds the agent in place while still aiming its destination at the target.
        agent.speed = 0;
        agent.SetDestination(Targetplayer.transform.position);
    }

    IEnumerator FSM()
    {
        // Yielding null runs one dispatch per frame, using whatever state Update last set.
        while (alive)
        {
            switch (state)
            {
                case State.PETROL:
                    Patrol();
                    break;
                case State.CHASE:
                    Chase();
                    break;
                case State.IDLE:
                    Idle();
                    break;
            }
            yield return null;
        }
    }


    void Patrol()
    {
        agent.speed = patrolspeed;

        // A waypoint closer than 2 units counts as reached; the index then advances and wraps, so
        // with 3 waypoints index 2 goes to 0.
        if (Vector3.Distance(this.transform.position, waypoints[waypointInd].transform.position) >= 2)
        {

            agent.SetDestination(waypoints[waypointInd].transform.position);
            character.Move(agent.desiredVelocity, false, false);

        }

        else if (Vector3.Distance(this.transform.position, waypoints[waypointInd].transform.position) < 2)
        {
            waypointInd++;
            if (waypointInd >= waypoints.Length)
            {
                waypointInd = 0;
            }
        }
        else
        {
            // Stop moving

            character.Move(Vector3.zero, false, false);
        }
    }

    void Chase()
    {
        agent.speed = chasespeed;
        agent.SetDestination(Targetplayer.transform.position);
        // Unlike Idle, this feeds desiredVelocity to the character so it moves toward the target.
        character.Move(agent.desiredVelocity, false, false);

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Fire")
        {
            // Enemyhealth is the fill lost per hit, so 0.25 empties the bar in four hits, after
            // which Update's zero check fires.
            EnemyHealth.fillAmount -= Enemyhealth;
            // Deactivating the projectile keeps the same shot from counting twice.
            col.gameObject.SetActive(false);
            StartCoroutine("Resett");
        }


    }
    IEnumerator Resett()
    {
        yield return new WaitForSeconds(0.5f);
        StopCoroutine("Resett");


    }
}
}

/*
 * Runs an enemy state machine. Update picks a state from the distance to one of two targets,
 * chosen by the static i. The FSM coroutine acts on that state each frame, steering a NavMeshAgent
 * and passing its desired velocity to a ThirdPersonCharacter. Out of range the enemy patrols
 * waypoints, in range it chases and turns on NewShoot.chalao, and within 5 units it idles with
 * LookAtt enabled. Hits tagged Fire lower the health Image. At 0 the enemy enters NONE and sets
 * the static xyz, then counts the kill and destroys itself after three seconds.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.AI;
using UnityEngine.UI;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class BasicAI2 : MonoBehaviour
    {

        public enum State
        {
            PETROL,
            CHASE,
            IDLE,
            NONE
        }

        /// <summary>
        /// Static and shared by every instance; each instance's Start sets it to 0, so a
        /// later-started enemy resets the count.
        /// </summary>
        public static int counter;
        public float Enemyhealth;
        public Image EnemyHealth;
        public NavMeshAgent agent;
        public ThirdPersonCharacter character;
        public GameObject Gameover;
        public GameObject GameComplete;
        public GameObject EnmyDestroy;
        public GameObject cubee;
        public Transform Targetplayer;
        /// <summary>
        /// Static selector: 0 picks Target[0] and 1 picks Target[1]. Any other value leaves
        /// Targetplayer as last set.
        /// </summary>
        public static int i;
        public Transform[] Target;
        bool readyToChase;
        /// <summary>
        /// Static: while true, every instance skips its distance-based state changes. It stays true
        /// from one enemy's death until that enemy's Complete runs.
        /// </summary>
        public static bool xyz;
        public GameObject[] boat;

        public State state;

        /// <summary>
        /// Nothing here sets it to false, so FSM loops until the object is destroyed.
        /// </summary>
        public bool alive;

        public GameObject[] waypoints;
        int waypointInd;
        public float patrolspeed = 0.5f;
        public float chasespeed = 1f;
        public float range = 20;

        private void Start()
        {
            counter = 0;
            i = 0;
            agent = GetComponent<NavMeshAgent>();
            character = GetComponent<ThirdPersonCharacter>();
            // The agent moves the transform but does not turn it; turning comes from
            // character.Move or LookAtt.
            agent.updatePosition = true;
            agent.updateRotation = false;
            
            state = State.PETROL;

            alive = true;
            StartCoroutine("FSM");

        }

        private void Update()
        {
            if(i == 0)
            {
                Targetplayer = Target[0];
            }
            if(i == 1)
            {
                Targetplayer = Target[1];
            }
            float distance = Vector3.Distance(gameObject.transform.position,Targetplayer.position);
            if (distance <= range && !xyz)
            {
                // readyToChase is only set on a frame at 5 or more units away, so CHASE starts one frame
                // after the target enters range.
                if(readyToChase)
                {
                    state = State.CHASE;
                    gameObject.GetComponent<LookAtt>().enabled = false;
                }
                // At exactly 5 units this idle branch wins because it is checked first.
                if (distance <= 5 && !xyz)
                {
                    gameObject.GetComponent<LookAtt>().enabled = true;
                    readyToChase = false;
                    state = State.IDLE;
                }
                else if (distance >= 5 && !xyz)
                {
                    // chalao is static, so this turns on every NewShoot at once; for example, a
                    // target 12 units away with range 20 sets it.
                    NewShoot.chalao = true;
                    readyToChase = true;
                }
            }
            else if (distance >= range && !xyz)
            {
                // Reached only above range, since exactly range takes the first branch.
                // NewShoot.chalao is left as it was.
                state = State.PETROL;
                gameObject.GetComponent<LookAtt>().enabled = false;
            }
            // While the bar stays at 0, this block runs every frame and starts another Complete
            // each time.
            if (EnemyHealth.fillAmount == 0)
            {
                state = State.NONE;
                xyz = true;
                Destroy(cubee);
                NewShoot.chalao = false;
                readyToChase = false;
                chasespeed = 0;
                patrolspeed = 0;
                StartCoroutine("Complete");
            }

        }

        IEnumerator Complete()
        {
            yield return new WaitForSeconds(3);
            xyz = false;
            // Clearing xyz and turning chalao back on lets the remaining enemies resume their
            // state updates and shooting.
            NewShoot.chalao = true;
            readyToChase = true;
            counter++;
            Genral.Enemycounter++;
            Destroy(gameObject);
            StopCoroutine("Complete");
        }

        IEnumerator Fail()
        {
            yield return new WaitForSeconds(3);
            if (PlayerPrefs.GetInt("NoAdsPrefs") != 1)
            {
                ConsoliAds.Instance.ShowInterstitial(3);
            }
            Gameover.SetActive(true);
            AudioListener.pause = true;
            Time.timeScale = 0;
            StopCoroutine("Fail");
        }

        IEnumerator FSM()
        {
            // yield return null resumes after Update, so the state Update sets is acted on in the
            // same frame.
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
                    case State.NONE:
                        None();
                        break;
                }
                yield return null;
            }

        }
		
		/// <summary>
		/// Plays death and holds the agent at speed 0; it runs every frame until the object is
		/// destroyed.
		/// </summary>
		void None()
		{
            gameObject.GetComponent<Animation>().Play("death");
            gameObject.GetComponent<Animation>().Stop("idle");
            gameObject.GetComponent<Animation>().Stop("run");
            agent.speed = 0;
            agent.SetDestination(Targetplayer.transform.position);
        }

		
        void Patrol()
        {
            gameObject.GetComponent<Animation>().Play("run");
            agent.speed = patrolspeed;

            // Within 2 units the index advances without moving on that frame and wraps to 0 after
            // the last; with 4 waypoints, index 3 goes to 0.
            if (Vector3.Distance(transform.position, waypoints[waypointInd].transform.position) >= 2f)
            {
                agent.SetDestination(waypoints[waypointInd].transform.position);
                character.Move(agent.desiredVelocity, false, false);
            }
            else if (Vector3.Distance(transform.position, waypoints[waypointInd].transform.position) < 2f)
            {
                waypointInd++;
                if (waypointInd >= waypoints.Length)
                {
                    waypointInd = 0;
                }

            }
            else
            {
                character.Move(Vector3.zero, false, false);
            }


        }

        void Chase()
        {
            gameObject.GetComponent<Animation>().Play("run");

            agent.speed = chasespeed;
            agent.SetDestination(Targetplayer.transform.position);
            character.Move(agent.desiredVelocity, false, false);
        }

        /// <summary>
        /// Speed 0 keeps the agent still while its destination follows the target, and
        /// character.Move is not called.
        /// </summary>
        void Idle()
        {
            gameObject.GetComponent<Animation>().Play("idle");
            agent.speed = 0;
            agent.SetDestination(Targetplayer.transform.position);
        }
		
		void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.tag == "Fire")
            {
                // Enemyhealth is the fraction removed per hit, so 0.1 needs ten hits, with
                // fillAmount clamped at 0.
                EnemyHealth.fillAmount -= Enemyhealth;
                // The hitting object is deactivated rather than destroyed, so it cannot trigger
                // again until something reactivates it.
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

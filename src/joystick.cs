/*
 * Turns and moves player[a] from an on-screen joystick knob drawn as a GUITexture. FixedUpdate
 * captures the first touch that hits the knob and tracks that finger by fingerId. Each step,
 * moveJoyStick clamps the knob's offset from rest and picks speed and animation from it.
 * moveHorseWithRotation then turns and moves the CharacterController. Update runs the running
 * sound and fades the sprint particles, while the public run, runup and jump handlers share
 * isrunning, abc and speed with this loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class joystick : MonoBehaviour
{
    public Transform[] player;
    public Transform player1;
    public GameObject runingsound;
    public GameObject fastruuning;
    /// <summary>
    /// When true, runIdleAnim and runWalkAnim play nothing and Update keeps the running sound off.
    /// </summary>
    public static bool joyR;
    public bool isMovingBackWard;
    public bool isrunning;
    
    public bool reduce;
    public bool abc;
    
    Vector3 joystickOrigionalpos;
    Vector3 joyDelta;
    Transform joyTrans;
    public  static bool isJoyStickTouched;
    private float distanceSpeed;
    public string[] AnimationClipsIdle;
    public string[] AnimationClipsWalk;
    Vector3 TouchPosition;
    CharacterController controller;
    CharacterController controller1;
  
    /// <summary>
    /// Start fetches the controllers from player[a] once, but turning reads player[a] live.
    /// </summary>
    public static int a = 0;

    int fingerId;
    int touchToWatch=-1;
    float speed = 1f;
    public float playerSpeed = 1.5f;
    /// <summary>
    /// Largest knob offset from rest, in viewport units (fractions of screen width and height).
    /// </summary>
    public float maxJoyDelta = 0.05f;
    public int animIndex = 1;

    // Use this for initialization
    void Start()
    {
        joyTrans = transform;
        joystickOrigionalpos = transform.position;
        // Both fields hold player[a]'s CharacterController; controller1 is used only for the
        // jump's center changes.
        controller1 = player[a].transform.GetComponent<CharacterController>();
        controller = player[a].gameObject.GetComponent<CharacterController>();
        AnimationClipsIdle = new string[] { "idle", "idle", "idle", "idle" };
        // Replaces inspector values: walk index 0 is walk, 1 run, 2 walk (used for backward) and 3
        // Jump.
        AnimationClipsWalk = new string[] { "walk", "run", "walk", "Jump" };
        controller = player[a].GetComponent<CharacterController>();

    }

 


    // Update is called once per frame
    void Update()
    {

        if (joystick.isJoyStickTouched == true && joyR == false)
        {
            runingsound.SetActive(true);
        }
        else
        {
            runingsound.SetActive(false);
        }

        if (abc == true)
        {
            // After runup, each frame lowers maxParticles by 5, so starting from the 500 set while
            // sprinting, the effect is hidden after 100 frames.
            fastruuning.GetComponent<ParticleSystem>().maxParticles -= 5;
            if (fastruuning.GetComponent<ParticleSystem>().maxParticles <= 0)
            {
                fastruuning.SetActive(false);
                abc = false;
            }

        }
    }


    void FixedUpdate()
    {
        // Only the first touch that hits the joystick texture is captured. Its fingerId is kept
        // and its index found again each step, since the index shifts when an earlier finger
        // lifts; touchToWatch is -1 once that finger is gone.
        if (isJoyStickTouched)
        {
            touchToWatch = -1;
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).fingerId == fingerId)
                {
                    touchToWatch = i;
                }
            }
        }
        if (Input.touchCount > 0 && !isJoyStickTouched)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // GUI Action
                if (this.GetComponent<GUITexture>() != null)
                {
                    if (this.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
                    {
                        isJoyStickTouched = true;
                        touchToWatch = i;
                        fingerId = Input.GetTouch(i).fingerId;
                        break;
                    }
                }
            }
        }
        else if (touchToWatch == -1 && isJoyStickTouched)
        {
            // Tracked finger gone: the knob snaps back to rest and the next idle clip plays.
            isJoyStickTouched = false;
            joyTrans.position = joystickOrigionalpos;
            touchToWatch = -1;
            runIdleAnim();
            print("JoystickTouch");
        }

        if (isJoyStickTouched && Input.touchCount > 0)

        {
            
            // touchToWatch is a valid index here, because a lost finger has already cleared
            // isJoyStickTouched above.
            if (Input.GetTouch(touchToWatch).position.x < Screen.width)
            {
                joyTrans.position = moveJoyStick();
                moveHorseWithRotation();
            }
            else
            {
                isJoyStickTouched = false;
                joyTrans.position = joystickOrigionalpos;
                runIdleAnim();
            }
        }
    }

    Vector3 moveJoyStick()
    {
        // Example with rest at (0.15, 0.15) and a touch at 25% width, 15% height: the offset
        // (0.10, 0) clamps to 0.05. The knob then sits at (0.20, 0.15), distanceSpeed is 0.05 and
        // joyDelta.z is 0.05.
        float x = Input.GetTouch(touchToWatch).position.x / Screen.width;
        float y = Input.GetTouch(touchToWatch).position.y / Screen.height;
        Vector3 targetJoyPos = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x,y - joystickOrigionalpos.y,0),
                                                      maxJoyDelta) + joystickOrigionalpos;
        joyDelta = new Vector3(-1 * (targetJoyPos.y - joystickOrigionalpos.y), 0, targetJoyPos.x - joystickOrigionalpos.x);
        distanceSpeed = Vector3.Distance(targetJoyPos, joystickOrigionalpos);

        // Uses the knob's absolute height from the previous step, not its offset from rest.
        if (joyTrans.position.y < 0.2 && isJoyStickTouched)
        {
            isMovingBackWard = true;
        }
        else
        {
            isMovingBackWard = false;
        }

        // Under 0.03 or backward gives speed -0.5 with clip 2. From 0.04 to 0.07 without sprint
        // gives 1 with walk. Sprint held gives 3 with run, particles and sound. Over 0.07 gives 1
        // with run, which needs maxJoyDelta above 0.05. Between 0.03 and 0.04 without sprint,
        // speed is left unchanged.
        if (distanceSpeed < 0.03 || (isMovingBackWard && isJoyStickTouched))
        {
            speed = -0.5f;
            runWalkAnim(2);
        }
        else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07 && isrunning == false && isJoyStickTouched)
            {
            speed = 1f;
            runWalkAnim(0);
        }
        else if (isrunning == true && !isMovingBackWard && isJoyStickTouched)
        {
            speed = 3f;
            runWalkAnim(1);
            fastruuning.SetActive(true);
            fastruuning.GetComponent<ParticleSystem>().maxParticles = 500;
            fastruuning.GetComponent<AudioSource>().enabled = true;
        }
        else if (distanceSpeed > 0.07 && isJoyStickTouched)
        {

            speed = 1f;
            runWalkAnim(1);
        }
        return targetJoyPos;
    }

    public void runIdleAnim()
    {
        if (joyR == false)
        {
            // animIndex cycles 1, 2, 3, 1; every idle name is the same clip.
            player1.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);

            animIndex++;
            if (animIndex > 3)
            {
                animIndex = 1;
            }
        }
    }

    /// <summary>
    /// run and runup act as a press and release pair: run enables the sprint tier, and runup mutes
    /// the sprint sound and lets Update fade the particles.
    /// </summary>
    public void run()
    {
        isrunning = true;
    }
    public void runup()
    {
        fastruuning.GetComponent<AudioSource>().enabled = false;
        abc = true;
        isrunning = false;
    }

    public void JumpButtonClickListener()
    {
        // The center rises to y 2 for the Jump clip's length, then the coroutine sets it back to
        // 1; speed 5 lasts until moveJoyStick next sets a tier.
        speed = 5.0f;
        controller1.center = new Vector3(0, 2, 0);

        player1.GetComponent<Animation>().Stop();
        player1.GetComponent<Animation>().Play("Jump");

        StartCoroutine(OnJumpAnimEnd_coRoutine());
    }

    IEnumerator OnJumpAnimEnd_coRoutine()
    {
        yield return new WaitForSeconds(player1.GetComponent<Animation>()["Jump"].length);
        controller1.center = new Vector3(0, 1, 0);
        yield return null;
    }





    public void runWalkAnim(int animIndexX)
    {
        if (joyR == false)
        {
            if (animIndexX == 1)
            {
                player1.GetComponent<Animation>()["run"].speed = 1f;
            }
            player1.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
        }
    }
    public void moveHorseWithRotation()
    {
        // Runs from FixedUpdate, so Time.deltaTime is the fixed step. The turn is joyDelta.z times
        // 30 degrees, 1.5 at the 0.05 clamp. A 0.02 s step at speed 1 moves 0.03 units, and
        // backward motion comes from the negative speed.
        player[a].Rotate(player[a].up * joyDelta.z * 30);
        if (isMovingBackWard == true)
        {
            controller.Move(player[a].TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed));
        }
        else
        {
            controller.Move(player[a].TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed));
        }

    }
}

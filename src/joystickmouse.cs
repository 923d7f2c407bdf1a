/*
 * Moves player[a] like joystick but from Update, and also takes mouse input. On Android or iPhone,
 * every touch is rescanned each frame for one that hits the GUITexture. On other platforms, a
 * mouse press on the texture starts the drag and any release ends it. While touched, moveJoyStick
 * clamps the pointer's offset and sets speed, and moveHorseWithRotation turns and moves the
 * CharacterController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class joystickmouse : MonoBehaviour {

    public Transform[] player;
    public Transform player1;
   public static int a = 0;
    public bool isMovingBackWard;
    /// <summary>
    /// A separate static from joystick.joyR; when true, idle and walk clips are not played.
    /// </summary>
    public static bool joyR;
    public GameObject runingsound;
    Vector3 joystickOrigionalpos;
    Vector3 joyDelta;
    Transform joyTrans;
    /// <summary>
    /// Per instance here, and recomputed every frame on mobile.
    /// </summary>
    public bool isJoyStickTouched;
    private float distanceSpeed;
    public string[] AnimationClipsIdle;
    public string[] AnimationClipsWalk;
    Vector3 TouchPosition;
    CharacterController controller;

   
    int fingerId;
    float speed = 1f;
    /// <summary>
    /// Movement happens in Update, so it is per frame: at 60 fps and speed 1, 1/60 times 10.5 is
    /// about 0.175 units.
    /// </summary>
    public float playerSpeed = 10.5f;
    public float maxJoyDelta = 0.05f;
    public int animIndex = 1;
    // Use this for initialization
    void Start()
    {
        joyTrans = transform;
        joystickOrigionalpos = transform.position;
        controller = player[a].gameObject.GetComponent<CharacterController>();
        AnimationClipsIdle = new string[] { "idle", "idle", "idle", "idle" };
        // Index 1, walk, is the only entry runWalkAnim plays.
        AnimationClipsWalk = new string[] { "walk", "walk", "walk", "run" };
        controller = player[a].GetComponent<CharacterController>();

    }


    // Update is called once per frame
    void Update()
    {

        if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer))
        {
            // On mobile the touched state is rebuilt each frame; the first touch that hits the
            // texture sets TouchPosition and fingerId.
            isJoyStickTouched = false;
            for (int i = 0; i < Input.touchCount; i++)
            {
                // GUI Action
                if (this.GetComponent<GUITexture>() != null)
                {
                    if (this.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position) && !isJoyStickTouched)
                    {
                        TouchPosition = Input.GetTouch(i).position;
                        isJoyStickTouched = true;
                        fingerId = Input.GetTouch(i).fingerId;

                    }
                }

                // The tracked finger's Ended phase resets the knob and sets fingerId to -1, which
                // no touch's fingerId matches.
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        isJoyStickTouched = false;
                        joyTrans.position = joystickOrigionalpos;
                        fingerId = -1;
                        runIdleAnim();
                        print("JoystickTouch");

                    }
                }
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            // Only a press that starts inside the texture begins dragging; the drag then lasts
            // until a button-up.
            if (this.GetComponent<GUITexture>() != null && this.GetComponent<GUITexture>().HitTest(Input.mousePosition))
                isJoyStickTouched = true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isJoyStickTouched = false;
            joyTrans.position = joystickOrigionalpos;
            runIdleAnim();
            // In this class the running sound is switched off only on mouse release.
            runingsound.SetActive(false);
        }

        if (isJoyStickTouched)
        {
            if (Input.mousePosition.x < Screen.width)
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
        float x = Input.mousePosition.x / Screen.width;
        float y = Input.mousePosition.y / Screen.height;
        // On mobile the tracked touch's position replaces the mouse position.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            x = TouchPosition.x / Screen.width;
            y = TouchPosition.y / Screen.height;
        }

        Vector3 targetJoyPos = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x,
                                               y - joystickOrigionalpos.y,
                                               0),
                                                 maxJoyDelta) +
                                        joystickOrigionalpos;

        joyDelta = new Vector3(-1 * (targetJoyPos.y - joystickOrigionalpos.y),
                                                           0,
targetJoyPos.x - joystickOrigionalpos.x);

        distanceSpeed = Vector3.Distance(targetJoyPos, joystickOrigionalpos);
        // Absolute viewport height of the knob from the previous frame; unlike joystick, the
        // touched state is not checked.
        if (joyTrans.position.y < 0.2)
        {
            isMovingBackWard = true;
        }
        else
        {
            isMovingBackWard = false;
        }

        // Under 0.03 or backward gives speed -0.5. From 0.04 to 0.07 gives 1 and turns the running
        // sound on. Any other forward offset, 0.03 to 0.04 included, gives 1. Every branch plays
        // the walk clip.
        if (distanceSpeed < 0.03 || isMovingBackWard)
        {
            speed = -0.5f;
            runWalkAnim(1);
        }
        else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
         {
            speed = 1f;
            runingsound.SetActive(true);
            runWalkAnim(1);
        }
        else if (!isMovingBackWard)
        {

            speed = 1f;
            runWalkAnim(1);
        }
        else if (distanceSpeed > 0.07)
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
            player1.GetComponent<Animation>().Play(AnimationClipsIdle[animIndex]);

            animIndex++;
            if (animIndex > 3)
            {
                animIndex = 1;
            }
        }
    }
    public void JumpButtonClickListener()
    {
        // Speed 5 holds until moveJoyStick next sets a tier.
        speed = 5.0f;
        
        player1.GetComponent<Animation>().Stop();
        player1.GetComponent<Animation>().Play("Jump");

        StartCoroutine(OnJumpAnimEnd_coRoutine());
    }

    IEnumerator OnJumpAnimEnd_coRoutine()
    {
        yield return new WaitForSeconds(player1.GetComponent<Animation>()["Jump"].length);
        // Runs after the Jump clip's length; player[a] must carry a CharacterMotorC.
        player[a].transform.GetComponent<CharacterMotorC>().inputJump=false;
        yield return null;
    }





    public void runWalkAnim(int animIndexX)
    {
        if (joyR == false)
        {
            // Any index other than 1 plays nothing.
            if (animIndexX == 1)
            {
                player1.GetComponent<Animation>().Play(AnimationClipsWalk[animIndexX]);
            }
            
        }
    }
    public void moveHorseWithRotation()
    {
        // Turning is per frame: at the 0.05 clamp it is 1.5 degrees each frame, about 90 degrees a
        // second at 60 fps.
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

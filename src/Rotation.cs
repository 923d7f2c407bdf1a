using UnityEngine;

public class Rotation: MonoBehaviour
{
    // Use this for initialization
    public Vector3 RotateAmount;
    public float forwardSpeed = 25f;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // The rotation is scaled by deltaTime, so it is in degrees per second per axis and does
        // not depend on frame rate.
        transform.Rotate(forwardSpeed * RotateAmount * Time.deltaTime);


    }
}

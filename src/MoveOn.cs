/*
 * Moves the object toward the current waypoint in the Tr field's path_objs list at speed units per
 * second, and slerps its rotation toward that waypoint. Once it is within reachdistance it
 * advances to the next waypoint, wrapping to the first after the last.
 */
using UnityEngine;

public class MoveOn : MonoBehaviour {

    public Tr pathtofollow;
    public int currentwaypointid;
    float reachdistance = 1.0f;
    public float speed;
    public float rotationspeed = 5.0f;
    public string pathname;
    Vector3 last_postion;
    Vector3 curent_position;

	// Use this for initialization
	void Start () {
        last_postion = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // The distance is measured before the move, so the index advances on the frame the object
        // starts within 1 unit.
        float distance = Vector3.Distance(pathtofollow.path_objs[currentwaypointid].position, transform.position);
        transform.position = Vector3.MoveTowards(transform.position, pathtofollow.path_objs[currentwaypointid].position, Time.deltaTime * speed);

        var rotation = Quaternion.LookRotation(pathtofollow.path_objs[currentwaypointid].position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationspeed);

        if (distance <= reachdistance)
        {
            currentwaypointid++;
        }

        // The wrap follows the increment so that next frame's index lookup stays in range.
        if (currentwaypointid >= pathtofollow.path_objs.Count)
        {
            currentwaypointid = 0;
        }
    }


}

using UnityEngine;

public class CameraClass : MonoBehaviour {

    public GameObject[] target;

    Vector3 offset = new Vector3(7f, 2f, 0f);
    float speed = 10f;

	// Use this for initialization
	void Start () {

        // Puts the camera 7 units along x and 2 up from the first target.
        gameObject.transform.position = target[0].transform.position + offset;
		
	}
	
	// Update is called once per frame
	void Update () {

        transform.LookAt(target[0].transform.position);

        // Looking at the target and then stepping right in local space makes the camera circle it.
        transform.Translate(Vector3.right * Time.deltaTime * speed);
		
	}
}

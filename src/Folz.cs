using UnityEngine;

public class Folz : MonoBehaviour {
    public Transform Target;
    
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The position is copied every frame, with no offset, and the rotation is left alone.
        gameObject.transform.position = Target.position;

    }
}

using UnityEngine;

/// <summary>
/// Drives this car along a PathTraffic: toward node after node at speed, facing the way it goes,
/// and from the last node on to node 0. Robber enables it when the getaway starts.
/// </summary>
public class AgentTraffic : MonoBehaviour {

    public PathTraffic path;
    public float speed = 10f;
    public float reachdistance = 1.0f;
    int currentnode;

	// Update is called once per frame
	void Update () {
        Vector3 target = path.GetNodePos(currentnode);
        if (Vector3.Distance(transform.position, target) <= reachdistance)
        {
            currentnode++;
            if (currentnode >= path.nodes.Length)
            {
                currentnode = 0;
            }
            target = path.GetNodePos(currentnode);
        }
        transform.rotation = Quaternion.LookRotation(target - transform.position);
        transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
    }
}

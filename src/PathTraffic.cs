/*
 * Holds an ordered node array. GetNodePos returns a node's world position and throws if id is out
 * of range.
 */
using UnityEngine;

public class PathTraffic : MonoBehaviour
{
    public Transform[] nodes;

    public Vector3 GetNodePos(int id)
    {
        return nodes[id].position;
    }
}

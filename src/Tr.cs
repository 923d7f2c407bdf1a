using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path of waypoints for MoveOn, in the order they are driven.
/// </summary>
public class Tr : MonoBehaviour {

    public List<Transform> path_objs = new List<Transform>();
}

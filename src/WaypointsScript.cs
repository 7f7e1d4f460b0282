using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

[Serializable]
public class WaypointsScript : MonoBehaviour {

    //waypoints are defined for AI system for better orientation on the scene
    public List<Transform> UnsortedListOfWaypoints;
    [NonSerialized]
    public static List<Transform> ListOfWaypoints;

    void Awake() {
        GameObject Roadpoints = GameObject.Find("Waypoints");
        foreach (Transform go in Roadpoints.transform) {
            UnsortedListOfWaypoints.Add(go.gameObject.transform);
        }
        //Use linq function, to sort list 
        ListOfWaypoints = UnsortedListOfWaypoints.OrderBy(go => int.Parse(go.name)).ToList<Transform>();
    }
}

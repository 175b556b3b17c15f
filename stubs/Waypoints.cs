// Stand-in for the waypoint circuit classes of Unity's Standard Assets (not those classes): the tracker
// keeps its own target object at the circuit's current waypoint and moves it to the next one, round the
// circuit, when its object comes within reachDistance.
using UnityEngine;

public class WaypointCircuit : MonoBehaviour
{
	public Transform[] waypoints;
}

public class WaypointProgressTracker : MonoBehaviour
{
	public WaypointCircuit circuit;
	public Transform target;
	public float reachDistance = 1;
	int index;

	void Start()
	{
		target = new GameObject("Waypoint target").transform;
		Update();
	}

	void Update()
	{
		if (Vector3.Distance(transform.position, circuit.waypoints[index].position) < reachDistance)
			index = (index + 1) % circuit.waypoints.Length;
		target.position = circuit.waypoints[index].position;
	}
}

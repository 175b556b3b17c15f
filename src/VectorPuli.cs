using UnityEngine;

/// <summary>
/// Turns this object each frame to face whatever the screen centre ray hits.
/// </summary>
public class VectorPuli : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		
	}
	// Update is called once per frame
	void Update () //поворот пули относительно прицельной точки
	{
		Ray camRay = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		RaycastHit aimHit;
		// The ray reaches 100 units; with no hit, the previous facing is kept.
		if(Physics.Raycast(camRay, out aimHit, 100))
		{
			Debug.DrawLine(camRay.origin, aimHit.point);
			transform.LookAt(aimHit.point);
		}
	}
}

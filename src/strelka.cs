using UnityEngine;

/// <summary>
/// Blinks this object's renderer: hidden for the first half second, visible for the second,
/// repeating every second.
/// </summary>
public class strelka : MonoBehaviour {
	float timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer = timer + Time.deltaTime;
		if (timer >= 0 && timer < 0.5f)
		{
			// Starts hidden, since the timer begins at zero.
			renderer.enabled = false;
		}
		if (timer >= 0.5f && timer < 1)
		{
			renderer.enabled = true;
		}
		if (timer >= 1){timer = 0;}
	}
}

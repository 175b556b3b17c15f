using UnityEngine;

/// <summary>
/// Menu button handler that loads scene index 0 synchronously.
/// </summary>
public class gotomenu : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () {
	}
	public void But_Menu_Click()
	{
		Application.LoadLevel(0);
	}
}

/*
 * Shows a start-up hint sequence: each left mouse click in LateUpdate advances num_action, and
 * OnGUI draws the hint for that step, animated by that step's own timer. Step 0 cycles joystick
 * arrows, step 1 alternates hands, step 2 blinks the arm, and later steps draw nothing.
 */
using UnityEngine;
//HELP PLAYER AT START
public class PreviewControl : MonoBehaviour
{
	public Texture2D joysDown;
	public Texture2D joysUp;
	public Texture2D joysLeft;
	public Texture2D joysRight;
	public Texture2D left_hand;
	public Texture2D right_hand;
	public Texture arm;
	Rect rectJoystick;
	Rect rectLH;
	Rect rectRH;
	Rect rectArm;
	float button_Size;
	float timer = 0f;
	float timer1 = 0f;
	float timer2 = 0f;
	public int num_action = 0;
	void Start() 
	{ 
		// Squares are one eighth of screen width, e.g. 100 pixels on an 800-pixel screen.
		button_Size = Screen.width / 8f;
		rectJoystick = new Rect(Screen.width * 0.1f, Screen.height*0.55f, button_Size, button_Size);
		rectLH = new Rect(Screen.width*0.6f - button_Size / 2f, Screen.height*0.3f, button_Size, button_Size);
		rectRH = new Rect(Screen.width*0.7f + button_Size / 2f, Screen.height*0.3f, button_Size, button_Size);
		rectArm = new Rect(Screen.width*0.8f, Screen.height*0.4f, button_Size, button_Size);
	}
	void LateUpdate()
	{
		// Only the current step's timer advances.
		if (num_action == 0){timer+=Time.deltaTime;}		
		if (num_action == 1){timer1+=Time.deltaTime;}
		if (num_action == 2){timer2+=Time.deltaTime;}
		
		// num_action has no upper bound; past 2, no hint is drawn.
		if (Input.GetMouseButtonDown(0)){num_action++;}
	}
	void OnGUI(){
		if (num_action == 0)
		{
		    if(timer>=0 && timer<0.3f)
			{
				GUI.DrawTexture(rectJoystick, joysLeft);
			}
			if(timer>=0.3f && timer<0.6f)
			{
				GUI.DrawTexture(rectJoystick, joysUp);
			}
			if(timer>=0.6f && timer<0.9f)
			{
				GUI.DrawTexture(rectJoystick, joysRight);
			}
			if(timer>=0.9f && timer<1.2f)
			{
				GUI.DrawTexture(rectJoystick, joysDown);
			}
			// Restarting at 1.2 loops four 0.3-second frames: left, up, right, down.
			if (timer>=1.2f){timer = 0;}
		}
		if (num_action == 1)
		{
			if(timer1>=0 && timer1<0.5f)
			{
				GUI.DrawTexture(rectLH, left_hand);
			}
			if(timer1>=0.5f && timer1<1)
			{
				GUI.DrawTexture(rectRH, right_hand);
			}
			if (timer1>=1){timer1 = 0;}
		}
		if (num_action == 2)
		{
			if(timer2>=0 && timer2<0.5f)
			{
				GUI.DrawTexture(rectArm, arm);
			}
			// The arm shows for the first half of each second and is hidden for the second half.
			if (timer2>=1){timer2 = 0;}
		}			
	}
}

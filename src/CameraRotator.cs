using UnityEngine;

/// <summary>
/// One-shot camera sway about the local z axis, triggered by Rotate and stepping through modes 1 to
/// 4.
/// </summary>
public class CameraRotator : MonoBehaviour 
{
	
	public float Speed = 0.5f; //скорость покачивания
	public float Angle = 2f; //угол покачивания
	public float Treshold = 1f; //порог, который может перепрыгнуть камера
	
	private bool enable = false;//режим покачивания отключен
	private int mode;//этап покачивания
	void Start () 
	{
	}
	
	void Update () 
	{
		if (!enable) return;
		Vector3 axis = new Vector3 (0, 0, 1);
		switch (mode)
		{
		case 1: //покачивание камеры влево
			// The phase ends are tested on the z Euler angle, the one that the rotation about z changes.
			transform.Rotate(axis, -Speed * Time.deltaTime); //расчет пройденного изменения камеры при покачивании
			if (transform.rotation.eulerAngles.z < 360-Angle) 
			{
				mode = 2;
			}
			break;
		case 2: //покачивание камеры вправо
			transform.Rotate(axis, Speed * Time.deltaTime);
			// Values of 180 or more are read as negative tilts and do not end this phase.
			if (transform.rotation.eulerAngles.z < 180) 
			{
				if (transform.rotation.eulerAngles.z > Angle)
				{
					mode = 3;
				}
			} 
			break;
		case 3: //возврат камеры в исходное положение
			if (transform.rotation.eulerAngles.z > 0)
			{
				if (transform.rotation.eulerAngles.z < 180)
				{
					transform.Rotate(axis, -Speed * Time.deltaTime);//выполение заданного действия
					break;
				}
			} 
			// Reached when the angle is zero or 180 and above, which ends the return.
			mode = 4;
			break;
		case 4:
			enable = false; //отключение возможности покачивания камеры
			break;
		}
	}
	
	public void Rotate()
	{
		enable = true; //включение покачивания
		mode = 1; //первый этап покачивания
		// Vibrates at the start of the sway; does nothing on devices without vibration.
		Handheld.Vibrate(); //генерирование вибрации
	}
}

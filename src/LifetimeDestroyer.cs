using UnityEngine;

/// <summary>
/// Destroys its object once more than LifeTime seconds have passed; zero or less destroys it on the
/// second frame.
/// </summary>
public class LifetimeDestroyer : MonoBehaviour 
{
	public float LifeTime;
	private float timer;
	
	void Update()
	{
		// Destroy is requested again each frame until the object is removed at the end of the
		// frame.
		if (timer > LifeTime)// сравнение текущего уровня с действительной отметкой - если больше, значит объект пропадает через указанные интервалы
		{
			Destroy(gameObject);// удаление объекта
		}
		else
		{
			timer = timer + Time.deltaTime;// запоминание
		}
	}
}

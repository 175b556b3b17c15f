using UnityEngine;
using System.Collections;

/// <summary>
/// Fits a full-screen texture to the screen and returns to the menu on a button or the Escape key.
/// </summary>
public class FullScreenMenu : MonoBehaviour 
{
	public GameObject loadingIndicator; //указание объекта(анимации загрузки)
	public GameObject[] controls; //указание массива объектов, которые следует скрыть
	public UITexture fullScreenTex; //полноэкранное изображение
	private bool loading; //загрузка меню уже запущена
	// Use this for initialization
	void Start () 
	{
		if (fullScreenTex.mainTexture != null) //проверка на наличие указанных компонентов
		{
			fullScreenTex.aspectRatio = 1.0f*fullScreenTex.mainTexture.width / fullScreenTex.mainTexture.height; //фиксация пропорций указанного элемента
			// A picture narrower than the screen is sized by width, otherwise by height; for
			// example 4:3 on 16:9 goes by width.
			if (1.0f*fullScreenTex.mainTexture.width / fullScreenTex.mainTexture.height < 1.0f*Screen.width/Screen.height)
			{
				fullScreenTex.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth; //фиксация входных свойств в завимости от длины загружаемого изображения
			}
			else
			{
				fullScreenTex.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight; //фиксация входных свойств в завимости от ширины загружаемого изображения
			}
		}
	}
	/// <summary>
	/// Scene 0 is loaded asynchronously so the loading indicator can keep animating.
	/// </summary>
	IEnumerator LoadMenu()
	{
		AsyncOperation async = Application.LoadLevelAsync(0); //зпуск загрузки меню в асинхронном режиме
		while (!async.isDone)//проверка на загрузку
		{
			yield return null;
		}
	}
	/// <summary>
	/// Controls are hidden first so they cannot be pressed again while loading.
	/// </summary>
	public void OnMenuButton_Click() //указание объектов, которые необходимо скрыть
	{
		loading = true;
		foreach (GameObject g in controls)
		{
			g.SetActive(false);
		}
		loadingIndicator.SetActive(true);
		StartCoroutine(LoadMenu()); //загрузка меню
	}
	
	// Update is called once per frame
	void Update () //проверка нажатия клавиши выхода в меню
	{
		CheckEscape();       
	}
	void CheckEscape()
	{
		// A press while the menu is already loading starts no second load.
		if (Input.GetKeyDown(KeyCode.Escape) && !loading)
		{
			OnMenuButton_Click();
		}
	}
}

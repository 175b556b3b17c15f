using UnityEngine;

/// <summary>
/// Shrinks the menu and user areas from the bottom to make room for the banner when the settings
/// enable it.
/// </summary>
public class BannerSetup : MonoBehaviour 
{
	//Указание расположения изображения
	public UIWidget menuWidget; 
	public UIWidget bannerWidget;
	public UIWidget userWidget;
	
	//Приведение к общему знаменателю и указание некоторых значений относительно высоты экрана
	public UIRoot uiRoot; //класс управления борда

	void Awake() //отображение окна
	{
		menuWidget.gameObject.SetActive(true);
		if (AppSettings.Banner) //проверка на активность указанного режима,если разрешено отправить на выполнение функцию
			ShowBanner();
		else
		    HideBanner();
	}
	
	void ShowBanner()//отображение баннера
	{
		// Uses the same 16 percent as AppSettings.ScreenHeight, so at a manual height of 720 the
		// offset is 115.
		int absol = (int) (uiRoot.manualHeight * 0.16f);//высота указанного элемента
		bannerWidget.gameObject.SetActive(true); //отображние виджета
		menuWidget.bottomAnchor.absolute = absol; //смена рабочего экрана
		userWidget.bottomAnchor.absolute = absol; //смена рабочего экрана
		// The banner's top anchor sits at the same offset, so it fills exactly the freed strip.
		bannerWidget.topAnchor.absolute = absol;
	}
		
	void HideBanner()
	{
		menuWidget.bottomAnchor.absolute = 0; //отражение элементов в полноэкранном режиме
		userWidget.bottomAnchor.absolute = 0; //отражение элементов в полноэкранном режиме
		bannerWidget.topAnchor.absolute = 0; //отражение элементов в полноэкранном режиме
		bannerWidget.gameObject.SetActive(false);//скрытие баннера
	}
}

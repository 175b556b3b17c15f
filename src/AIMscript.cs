using UnityEngine;

/// <summary>
/// Draws the sniper crosshair only while the game menu reports the GameGoing state.
/// </summary>
public class AIMscript : MonoBehaviour//это скрипт прицела для снайперской винтовки
{
	public Texture2D aim;//эта текстура отвечает за обычный прицел
	public Texture2D bigAim;//эта текстура отвечает за прицел при зажатой правой кнопке мыши(при приближении)
	public FPSController FPScontr;//это скрипт со всеми функциями камеры-сновник(FPSController)
	Rect aimRect;//прямоугольное пространство, куда будем рисовать прицел
	Rect bigAimRect;// прямоугольное пространство, куда будем рисовать большой прицел
	float aimWidth;//ширина прицела
	/// <summary>
	/// Never set in the shown code, so it stays false and only the small crosshair is drawn.
	/// </summary>
	bool zoomAct;//условие использования приближения(может быть вкл-выкл)
	GameObject sniperka;//объект с тегом "sniper"
	void Start () //в эту функцию закинем основные значения, которым не нужно кадровое обновление
	{
		// At 1920 pixels wide the crosshair is 120 pixels square.
		aimWidth = Screen.width / 16f;//ширина прицела - 1/16 ширины экрана
		//зафиксируем прямоугольное пространство прицела посередине экрана
		//минус половина ширины - это для того, чтобы прицел находился в центре экрана, а не прижимался к краю
		aimRect = new Rect(Screen.width / 2 - aimWidth / 2, Screen.height / 2 - aimWidth / 2, aimWidth, aimWidth);
		//большой прицел должен принимать значения экрана, чтобы его увеличить
		bigAimRect = new Rect(0, 0, Screen.width, Screen.height);
		//присваиваем указателю значения снайперской винтовки для более удобного обращения
		sniperka = GameObject.FindGameObjectWithTag("sniper");
	}
	
	// Update is called at once per frame
	void Update ()
	{
	}
	void OnGUI()
	{
		// Must be re-checked every OnGUI call because the menu state can change between frames.
		if(NGameMenu.Instance.State == NGameMenu.EState.GameGoing)
		{
			if(zoomAct == false)// задействую zoom-ом только при его неактивности
			{
				//проводим отрисовку прицела и назначаем ему прямоугольную форму
				GUI.DrawTexture(aimRect, aim);
			}
			if(zoomAct == true)//рисуем и при плавном соединении прицела при его активности
			{
				//рисуем большой прицел, который занимает весь экран
				GUI.DrawTexture(bigAimRect, bigAim);
			}
		}
	}
}

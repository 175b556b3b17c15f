using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Reads the AppSettings text resource once, in the static constructor, on first use of any member.
/// </summary>
public class AppSettings 
{
	private static bool banner;
	private static string boundle;
	private static float screenWidth;
	private static float screenHeight;
	private static SystemLanguage language = SystemLanguage.Unknown;
	public AppSettings(){}
	static AppSettings()
	{
		string path = "AppSettings";     	//указание пути
		TextAsset textAsset = Resources.Load(path) as TextAsset;			//загрузка указанного пути, преобразование пути указанного пути в путь приложения  
		XMLParser parser = new XMLParser();
		// A missing resource leaves textAsset null here, and the exception inside a static
		// constructor makes every later use of the class fail.
		XMLNode node = parser.Parse(textAsset.text); 						//указание текста по указанному источнику
		XMLNodeList xmlNodes = (XMLNodeList)node["body"];
		XMLNodeList builds = FindNode(xmlNodes, "Build"); 			//поиск указанного элемента
		
		XMLNodeList xmlBanners = FindNode(builds, "Banner"); 		//поиск указанного элемента
		// bool.Parse accepts only "True" or "False" in any case; anything else throws.
		banner = bool.Parse(GetValue(xmlBanners, "Banner")); 		//задача целевого элемента
		
		XMLNodeList xmlBoundles = FindNode(builds, "BundleIdentifier"); //поиск указанного элемента
		boundle = GetValue(xmlBoundles, "BundleIdentifier"); 		//задача указанного элемента
		
		XMLNodeList xmlLanguage = FindNode(builds, "Language"); 	//поиск указанного элемента
		string lang = GetValue(xmlLanguage, "Language"); 			//задача указанного элемента
		
		List<string> langList = new List<string>();
		// Splits on semicolons, so "Russian;English" gives two entries; a string that starts with
		// ";" stops the loop, since IndexOf returns 0.
		while (lang.IndexOf(";")>0) //проверка на указанное выше значение, поиск элементов до указанного знака
		{
			int pos = lang.IndexOf(";"); //индекс ячейки найденного элемента(указанного знака)
			langList.Add(lang.Substring(0, pos)); //заполнение списка строк подстрокой до разделителя
			lang = lang.Substring(pos+1); //остаток строки после разделителя
		}
		if(lang.Length > 0)  //если длина строки больше нуля, 
			langList.Add(lang); //добавить элемент в конец списка из остатка строки
		
		language = GetLanguage(langList); 							//фиксация нужного элемента
		
		screenWidth = Screen.width;									//задача ширины экрана
		// With a banner, 16 percent of the height is reserved, so 1080 becomes 907.2.
		screenHeight = banner ? Screen.height * 0.84f : Screen.height; //задача высоты экрана с учетом баннера
	}
	public static bool Banner //признак отображения баннера
	{
		get { return banner; }
	}
	public static string Boundle 
	{
		get { return boundle; }
	}
	public static float ScreenWidth
	{
		get { return screenWidth; }
	}
	public static float ScreenHeight
	{
		get { return screenHeight; }
	}
	public static SystemLanguage Language
	{
		get { return language; }
	}
	
	
	//Поиск указанного элемента
	static private XMLNodeList FindNode(XMLNodeList source, object key)
	{
		try
		{
			XMLNodeList result = null;
			
			foreach (XMLNode node in source)
			{
				if (node.ContainsKey(key))
				{
					result = (XMLNodeList)node[key];
				}
			}
			
			return result;
		}
		catch (Exception error)
		{
			Debug.Log("FindNode: " + error.Message);
			return null;
		}
	}
	
	//получение текста элемента с указанным именем
	static private string GetValue(XMLNodeList source, object key)
	{
		try
		{
			string result = string.Empty;//создание пустой строки
			
			foreach (XMLNode node in source)// проверка каждой ноды
			{
				if (node["_name"].ToString() == key.ToString())
				{
					result = node["_text"].ToString();
				}
			}
			
			return result;
		}
		catch (Exception error)
		{
			Debug.Log("FindNode: " + error.Message);
			return null;
		}
	}
	
	static private SystemLanguage GetLanguage(List<string> langs)
	{
		SystemLanguage lng = SystemLanguage.Unknown;
		
		foreach (string l in langs)
		{
			// Names are case-sensitive enum names; an unknown name throws.
			SystemLanguage tmp = (SystemLanguage) Enum.Parse(typeof(SystemLanguage), l);
			if (Application.systemLanguage == tmp)
			{
				lng = tmp;
			}
		}
		
		// Prefers the device language when listed, otherwise the first entry, and English when the
		// list is empty.
		if (lng != SystemLanguage.Unknown) return lng;
		if (langs.Count > 0) return (SystemLanguage) Enum.Parse(typeof(SystemLanguage), langs[0]);
		return SystemLanguage.English;
	}
}

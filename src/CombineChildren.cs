using System;		//класс содержащий в себхе базовые типы данных
using System.Collections;	//классы, которые позволяют работать с наборами данных
using UnityEngine;	//пространство имен, которое работает со всеми объектами
using System.Collections.Generic; // Пространство имен, основным классом которого является List, который позволяет хранить список элементов заданного типа

/*
Объединяет все подобъекты этого объекта. Работает на будущее - укажет, что можно использовать сгрупированные данные
объединение позволя выполнять игру быстрее,благодаря меньшему количеству состояний обзора, но они должны использовать один и тот же материал, чтобы быть пакетированными, а объекты не должны быть статическими, если они необходимо
*/

[AddComponentMenu("Mesh/Combine Children")]//указание пути объекта в сетку окона отображения 
public class CombineChildren : MonoBehaviour {
		
	/* Этот флаг в основном полезен, когда вы планируете объединить слившиеся объекты во время выполнения. 
	Включайті этот флаг, чтобы использовать появившиеся объекты
	*/
	public bool generateTriangleStrips = true;


	void Start () 
	{
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>(); //переменная MeshFilter содержит компонент всех детей объекта
		// Prepending the inverse of this object's transform makes combined vertices local to it,
		// so the result follows this object when moved.
		Matrix4x4 myTransform = transform.worldToLocalMatrix; //сопоставленние координат мира в матрице
		Hashtable materialToMesh = new Hashtable(); //метод инициализации списка параметров

		for (int i=0;i<filters.Length;i++)	//пересчет израсходованных фильтров
		{
			MeshFilter filter = filters[i];	//фильтр в данном случае указатель на i
			Renderer curRenderer = filters[i].renderer;	//Фильтры рендеринга
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance ();	//указатель на хранимые данные - Индексирование указанного ресурса
			instance.mesh = filter.sharedMesh; //расшариваем сетки выполняемой функции

			// Disabled renderers, missing renderers and empty meshes are skipped and stay as they
			// are.
			if (curRenderer != null && curRenderer.enabled && instance.mesh != null) //проверка категории фильтра
			{
				instance.transform = myTransform * filter.transform.localToWorldMatrix; //определяет переход
				
				Material[] materials = curRenderer.sharedMaterials; //шаг поиска сочетания материалов 
				for(int m=0;m<materials.Length;m++) //пересчет израсходованных сочетаний
				{
					// A material beyond the last submesh reuses the final submesh, so three
					// materials on a two submesh mesh take submeshes 0, 1, 1.
					instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);
					
					// MeshInstance is a struct in the usual MeshCombineUtility, so each Add stores
					// a copy carrying the current submesh index.
					ArrayList objects = (ArrayList)materialToMesh[materials[m]];
					if (objects != null)
					{
						objects.Add(instance); //добавление сочетаний
					}
					else //иначе
					{
						objects = new ArrayList(); //создаем свой материал
						objects.Add(instance);
						materialToMesh.Add(materials[m], objects); //добавление своих материалов
					}
				}
				
				// Hiding the source avoids drawing it twice next to the merged mesh.
				curRenderer.enabled = false;// за ненадобностью закрываем отображение
			}
		}
		
		foreach(DictionaryEntry de in materialToMesh) //foreach проверка итерированного значения , каждый элемент объявлен через DictionaryEntry
		{
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instancesArray = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance)); //возвращает массив, или добавляет указанны элемент в массив
			
			// Count is of distinct materials, not instances.
			if (materialToMesh.Count == 1) //при условии, что полученное значение равно единице
			{
				if (GetComponent(typeof(MeshFilter)) == null)//проверка на фильтр, любое значение кроме 0
					gameObject.AddComponent(typeof(MeshFilter));
				if (!GetComponent("MeshRenderer")) //добавление фильтра при его отсутствии
					gameObject.AddComponent("MeshRenderer");
			
				MeshFilter filter = (MeshFilter)GetComponent (typeof(MeshFilter)); //указатель на определенный фильтр
				// Assigning .mesh creates an instance owned by this object, not a shared asset.
				filter.mesh = MeshCombineUtility.Combine(instancesArray, generateTriangleStrips);
				renderer.material = (Material)de.Key;
				renderer.enabled = true;
			} //на всем чем не хватает, создается свой материал на новом обозначенном объекте
			else
			{
				GameObject go = new GameObject ("Combined mesh");
				// Identity local transform is needed because vertices are already in this object's
				// space.
				go.transform.parent = transform;
				go.transform.localScale = Vector3.one;
				go.transform.localRotation = Quaternion.identity;
				go.transform.localPosition = Vector3.zero;
				go.AddComponent (typeof(MeshFilter));
				go.AddComponent ("MeshRenderer");
				go.renderer.material = (Material)de.Key;
				MeshFilter filter = (MeshFilter)go.GetComponent (typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine (instancesArray, generateTriangleStrips);
			}
		}
	}
}

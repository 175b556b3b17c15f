using UnityEngine;

/*
[RequireComponent(typeof(...))] позволяет определить, какие еще компоненты этот также должен быть присоединен компоненту - с этим скриптом мы только можем присоединить к объектам, которые уже имеют фильтры и компоненты визуализации.
*/
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CombineMeshes : MonoBehaviour
{
    void Start()
    {
       // Includes this object's own MeshFilter, so its previous mesh is merged too.
       MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>(); //сообщает, что фильтры берутся из дочерних объектов, на которых будет применен указанный скрипт(1)
       CombineInstance[] combine = new CombineInstance[meshFilters.Length];

       int i = 0;
       while (i < meshFilters.Length)//фильтр, который пропускает объекты
       {
          //по индексу i
          combine[i].mesh = meshFilters[i].sharedMesh;
          // World matrices are used with no inverse, so the result is right only when this object
          // has an identity world transform.
          combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
          // Deactivating sources also deactivates this object, which is why it is reactivated at
          // the end.
          meshFilters[i].gameObject.active = false;

          i++;
       }
       //Если вы объединяете объекты, которые уже были частью объединенного mesh-объекта, им нужно просто устанавливаться в прошлые состояния
       transform.GetComponent<MeshFilter>().mesh = new Mesh();
       transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine); //объединяет массив критериев
       transform.gameObject.active = true; //активация объекта
    }
}

// Stand-in for the Unity engine's renderers and meshes (not Unity itself). Mesh.CombineMeshes and
// MeshCombineUtility.Combine share Mesh.Merge: vertices through each matrix, that submesh's triangles offset.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];

		public Material material
		{
			get { return sharedMaterials.FirstOrDefault(); }
			set { sharedMaterials = new[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		/// <summary>The triangles' vertex indices, one array a submesh.</summary>
		public int[][] submeshes = { new int[0] };

		public int subMeshCount { get { return submeshes.Length; } }

		/// <summary>Merges all into this mesh as one submesh.</summary>
		public void CombineMeshes(CombineInstance[] combine)
		{
			Merge(this, combine.Select(c => (c.mesh, c.subMeshIndex, c.transform)));
		}

		internal static void Merge(Mesh into, IEnumerable<(Mesh mesh, int subMesh, Matrix4x4 transform)> parts)
		{
			var vertices = new List<Vector3>();
			var triangles = new List<int>();
			foreach (var part in parts)
			{
				int offset = vertices.Count;
				triangles.AddRange(part.mesh.submeshes[part.subMesh].Select(i => i + offset));
				vertices.AddRange(part.mesh.vertices.Select(part.transform.MultiplyPoint));
			}
			into.vertices = vertices.ToArray();
			into.submeshes = new[] { triangles.ToArray() };
		}
	}
}

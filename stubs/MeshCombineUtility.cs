// Stand-in for MeshCombineUtility of Unity's Standard Assets (not that class): a real merge, done by
// Mesh.Merge, which Mesh.CombineMeshes shares. Triangle strips are not kept apart: the triangles are the same.
using System.Linq;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		var mesh = new Mesh();
		Mesh.Merge(mesh, combines.Select(c => (c.mesh, c.subMeshIndex, c.transform)));
		return mesh;
	}
}

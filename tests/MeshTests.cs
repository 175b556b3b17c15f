/*
 * Checks CombineChildren and CombineMeshes, which merge child meshes. Part makes a child at a
 * given x holding one triangle, with vertices (0,0,0), (0,1,0), (0,0,1) and indices 0, 1, 2, and
 * the given materials. Each test runs one frame, then inspects vertices, submesh indices,
 * materials and enabled or active flags.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MeshTests : SceneTest
{
	static MeshFilter Part(Transform parent, float x, params Material[] materials)
	{
		var part = new GameObject("part");
		part.transform.parent = parent;
		part.transform.position = new Vector3(x, 0, 0);
		var filter = part.AddComponent<MeshFilter>();
		filter.sharedMesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(0, 1, 0), new Vector3(0, 0, 1) }, submeshes = new[] { new[] { 0, 1, 2 } } };
		part.AddComponent<MeshRenderer>().sharedMaterials = materials;
		return filter;
	}

	[Fact]
	public void ChildrenOfOneMaterialAreMergedOntoThisObjectInItsSpace()
	{
		var material = new Material();
		var combine = Add<CombineChildren>();
		// With the combiner at x 10 and parts at 11 and 12, the local offsets are 1 and 2. Vertex
		// 5 is the second part's (0,0,1) shifted to (2,0,1).
		combine.transform.position = new Vector3(10, 0, 0);
		MeshFilter first = Part(combine.transform, 11, material);
		Part(combine.transform, 12, material);
		Scene.Frame(0.02f);
		Mesh mesh = combine.GetComponent<MeshFilter>().mesh;
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, mesh.submeshes[0]);
		Near(new Vector3(1, 0, 0), mesh.vertices[0]);
		Near(new Vector3(2, 0, 1), mesh.vertices[5]);
		Assert.Same(material, combine.renderer.material);
		// The source part's renderer is switched off after merging.
		Assert.False(first.renderer.enabled);
	}

	[Fact]
	public void ChildrenOfSeveralMaterialsGiveOneCombinedChildEach()
	{
		Material[] materials = { new Material(), new Material() };
		var combine = Add<CombineChildren>();
		Part(combine.transform, 1, materials[0]);
		Part(combine.transform, 2, materials[1]);
		Scene.Frame(0.02f);
		var combined = combine.GetComponentsInChildren<MeshFilter>().Where(f => f.gameObject.name == "Combined mesh").ToList();
		// Ordering by index in materials makes the check independent of child order, with one
		// "Combined mesh" child per material, each holding 3 vertices.
		Assert.Equal(materials, combined.Select(f => f.renderer.material).OrderBy(m => System.Array.IndexOf(materials, m)));
		Assert.All(combined, f => Assert.Equal(3, f.mesh.vertices.Length));
		Assert.Null(combine.GetComponent<MeshFilter>());
	}

	[Fact]
	public void MeshesBelowAreMergedIntoThisObjectsMesh()
	{
		var combine = Add<CombineMeshes>();
		// The combiner's own mesh, the child at 0 and the child at 5 give 9 vertices. Vertex 7 is
		// the third block's (0,1,0) shifted to (5,1,0).
		combine.GetComponent<MeshFilter>().sharedMesh = Part(combine.transform, 0).sharedMesh;
		MeshFilter part = Part(combine.transform, 5);
		Scene.Frame(0.02f);
		Mesh mesh = combine.GetComponent<MeshFilter>().mesh;
		Assert.Equal(9, mesh.vertices.Length);
		Near(new Vector3(5, 1, 0), mesh.vertices[7]);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, mesh.submeshes[0]);
		// Merged parts are deactivated while the combiner stays active.
		Assert.False(part.gameObject.active);
		Assert.True(combine.gameObject.active);
	}
}

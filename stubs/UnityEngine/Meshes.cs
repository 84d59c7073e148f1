// Stand-in for the Unity engine's meshes and renderers: a mesh is its vertices and triangles, a
// renderer only holds its material and whether it is shown; nothing is drawn.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }
}

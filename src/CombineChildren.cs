using UnityEngine;

/// <summary>
/// Este script combina todos los meshes renderers dentro del gameobject que contiene este script y además asignandoles un solo material.
/// De esta manera forma un solo objeto con todos sus children que tiene solo un draw call de render.
/// Ojo que asigna solamente un material a todos los objetos, por tanto si se tienen diferentes texturas, puede causar (y de requerirse
/// debe de hacerse) una nueva textura combinada con.. "photoshop/texture packer" para asi poder asignar textura de material base
/// de donde sera obtenida toda la distribución de UV a la nueva textura.... *_*
/// </summary>
[AddComponentMenu("Performances/Combine Children")]
public class CombineChildren : MonoBehaviour
{	
	/// <summary>
	/// This field is public, so the value saved on each instance in the scene replaces this default
	/// of false.
	/// </summary>
	public bool generateTriangleStrips = false;

	/// <summary>
	/// Hace lo que dije arriba....
	/// </summary>
    void Start()
    {
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
		System.Collections.Generic.List<Vector3> vertices = new System.Collections.Generic.List<Vector3>();
		System.Collections.Generic.List<int> triangles = new System.Collections.Generic.List<int>();
		Material material = null;

		foreach (MeshFilter filter in filters)
		{
			Renderer child_renderer = filter.GetComponent<Renderer>();
			if (filter.transform == transform || filter.mesh == null || child_renderer == null || !child_renderer.enabled)
				continue;

			// Los vertices pasan al espacio local de este objeto, los triangulos se desplazan.
			int offset = vertices.Count;
			foreach (Vector3 vertex in filter.mesh.vertices)
				vertices.Add(transform.InverseTransformPoint(filter.transform.TransformPoint(vertex)));
			foreach (int index in filter.mesh.triangles)
				triangles.Add(index + offset);

			// Un solo material para todo: el del primer hijo.
			if (material == null)
				material = child_renderer.material;
			child_renderer.enabled = false;
		}

		Mesh combined = new Mesh();
		combined.name = name + " combined";
		combined.vertices = vertices.ToArray();
		combined.triangles = triangles.ToArray();

		MeshFilter own_filter = GetComponent<MeshFilter>();
		if (own_filter == null)
			own_filter = gameObject.AddComponent<MeshFilter>();
		own_filter.mesh = combined;

		Renderer own_renderer = GetComponent<Renderer>();
		if (own_renderer == null)
			own_renderer = gameObject.AddComponent<MeshRenderer>();
		own_renderer.material = material;
		own_renderer.enabled = true;
    }
}

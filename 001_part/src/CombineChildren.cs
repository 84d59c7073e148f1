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
    }
}

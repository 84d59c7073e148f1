/*
 * Copies the target's position onto this object in LateUpdate, after that frame's Update movement.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Snowboarder/Object/Follow Object")]
public class followObject : MonoBehaviour
{
	public GameObject target;

	public followObject()
	{
	}

	public void LateUpdate()
	{
		transform.position = target.transform.position;
	}

	public void Main()
	{
	}
}

using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Snowboarder/Menu/Fader")]
public class Fader : MonoBehaviour
{
	public Texture2D fadeOutTexture;

	public float fadeSpeed;

	public int drawDepth;

	private float alpha;

	private int fadeDir;

	public Fader()
	{
	}

	public void OnGUI()
	{
	}

	public void fadeIn()
	{
	}

	public void fadeOut()
	{
	}

	public void Awake()
	{
	}

	public void Start()
	{
	}

	public void Main()
	{
	}
}

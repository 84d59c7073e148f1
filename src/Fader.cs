/*
 * Draws a full-screen texture whose alpha is stepped on every OnGUI call. Start makes it opaque
 * and fading toward transparent, and fadeOut turns it back toward opaque from the current alpha.
 */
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
		// Moves by fadeSpeed*deltaTime per call and is clamped to 0..1. For example, 0.5*0.02
		// gives 0.01.
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public void fadeIn()
	{
		alpha = 1f;
		fadeDir = -1;
	}

	public void fadeOut()
	{
		fadeDir = 1;
	}

	public void Awake()
	{
	}

	public void Start()
	{
		fadeIn();
	}

	public void Main()
	{
	}
}

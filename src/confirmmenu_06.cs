/*
 * Component added under Snowboarder/Menu/ConfirmMenu that keeps a GUI skin, a backdrop texture, a
 * loading flag and a GUI alpha. It declares two nested Boo generator classes, one for a fade and
 * one for a sequence. ExecuteInEditMode makes Unity call its Update and OnGUI in the editor as
 * well as in play mode.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
[AddComponentMenu("Snowboarder/Menu/ConfirmMenu")]
[ExecuteInEditMode]
public class confirmmenu_06 : MonoBehaviour
{
	public GUISkin gSkin;

	public Texture2D backdrop;

	private bool isLoading;

	private float guiAlpha;

	public confirmmenu_06()
	{
	}

	public void Update()
	{
	}

	public void OnGUI()
	{
	}

	public void Main()
	{
	}

	[Serializable]
	[EnumeratorItemType(typeof(System.Object))]
	public sealed class FadeGenerator : AbstractGenerator
	{
		internal float start;

		internal float end;

		internal float length;

		internal confirmmenu_06 self;

		public FadeGenerator(float start, float end, float length, confirmmenu_06 self_)
		{
		}

		[Serializable]
		internal sealed class FadeEnumerator : AbstractGeneratorEnumerator, IEnumerator
		{
			public FadeEnumerator(float start, float end, float length, confirmmenu_06 self_)
			{
			}
		}
	}

	[Serializable]
	[EnumeratorItemType(typeof(Coroutine))]
	public sealed class SequenceGenerator : AbstractGenerator
	{
		internal confirmmenu_06 self;

		public SequenceGenerator(confirmmenu_06 self_)
		{
		}

		[Serializable]
		internal sealed class SequenceEnumerator : AbstractGeneratorEnumerator, IEnumerator
		{
			public SequenceEnumerator(confirmmenu_06 self_)
			{
			}
		}
	}
}

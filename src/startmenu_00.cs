/*
 * Component added under Snowboarder/Menu/StartMenu that holds a player-name GUIText, a GUI skin, a
 * backdrop and four player model transforms. It also has the same loading flag, GUI alpha and fade
 * and sequence generator classes as confirmmenu_06. ExecuteInEditMode has Unity run its Update and
 * OnGUI inside the editor too.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
[ExecuteInEditMode]
[AddComponentMenu("Snowboarder/Menu/StartMenu")]
public class startmenu_00 : MonoBehaviour
{
	public GUIText gPlayerName;

	public GUISkin gSkin;

	public Texture2D backdrop;

	public Transform PlayerModel0;

	public Transform PlayerModel1;

	public Transform PlayerModel2;

	public Transform PlayerModel3;

	private bool isLoading;

	private float guiAlpha;

	public startmenu_00()
	{
	}

	public void Awake()
	{
	}

	public void DisplayModel(int _index)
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

		internal startmenu_00 self;

		public FadeGenerator(float start, float end, float length, startmenu_00 self_)
		{
		}

		[Serializable]
		internal sealed class FadeEnumerator : AbstractGeneratorEnumerator, IEnumerator
		{
			public FadeEnumerator(float start, float end, float length, startmenu_00 self_)
			{
			}
		}
	}

	[Serializable]
	[EnumeratorItemType(typeof(Coroutine))]
	public sealed class SequenceGenerator : AbstractGenerator
	{
		internal startmenu_00 self;

		public SequenceGenerator(startmenu_00 self_)
		{
		}

		[Serializable]
		internal sealed class SequenceEnumerator : AbstractGeneratorEnumerator, IEnumerator
		{
			public SequenceEnumerator(startmenu_00 self_)
			{
			}
		}
	}
}

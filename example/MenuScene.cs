// The menu scene, built in code as its scene file would hold it: the full menu with its five rider
// models (the sixth, Shaun, comes from his asset bundle), its sounds, music and credits text, all
// blank placeholders.
using UnityEngine;

public static class MenuScene
{
	public static void Build()
	{
		SnowboarderFullMenu menu = new GameObject("FullMenu").AddComponent<SnowboarderFullMenu>();
		menu.PlayerModel0 = new GameObject("Nina").transform;
		menu.PlayerModel1 = new GameObject("Max").transform;
		menu.PlayerModel2 = new GameObject("Lou").transform;
		menu.PlayerModel3 = new GameObject("Kai").transform;
		menu.PlayerModel4 = new GameObject("Sam").transform;
		menu.m_Recenter_Speed = 5f;
		menu.m_Min_Scale = 1f;
		menu.m_Max_Scale = 1.5f;
		menu.CreditTextFile = new TextAsset("credits", "SNOWBOARDER\n\nGame design\nthe game's makers\n\nProgramming\nthe game's makers\n\nArt and music\nthe game's makers\n\nThanks for playing!");
		menu.m_CancelClip = new AudioClip("menu_cancel");
		menu.m_ValidateClip = new AudioClip("menu_validate");
		menu.m_SelectionChange = new AudioClip("menu_selection");
		menu.m_SoundSource = new GameObject("MenuSounds").AddComponent<AudioSource>();
		menu.m_MusicSource = new GameObject("MenuMusic").AddComponent<AudioSource>();
		menu.m_MusicSource.clip = new AudioClip("menu_music");
		menu.m_MusicSource.loop = true;
		new GameObject("ObjectDownloader").AddComponent<AssetBundleHandler>();
	}
}

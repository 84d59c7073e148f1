// The scenes, built in code as Unity's scene files would hold them: objects, components, inspector
// values and blank placeholder art.
using UnityEngine;

public static class Scenes
{
	/// <summary>Hooks the scenes to the engine and loads the boot scene.</summary>
	public static void Start()
	{
		Player.SceneBuilder = Build;
		Player.Start("Boot");
	}

	public static void Build(string _name)
	{
		if (_name == "Boot") Boot();
		else if (_name == "Menu") MenuScene.Build();
		else if (_name.StartsWith("Level")) LevelScene.Build();
	}

	private static void Boot()
	{
		ApplicationStart start = new GameObject("ApplicationStart").AddComponent<ApplicationStart>();
		start.m_fade_speed = 1.5f;
		start.m_logo = new GUITexture[] { Image("logo_publisher"), Image("logo_studio"), Image("logo_game") };
		start.m_copyright_text = new GUIText[] { Text("copyright", "(c) the game's makers"), Text("trademark", "All trademarks belong to their owners") };
		start.m_number_text = Text("build", "build 1.0 (2026-12-14)");
	}

	private static GUITexture Image(string _texture)
	{
		GUITexture image = new GameObject(_texture).AddComponent<GUITexture>();
		image.texture = new Texture2D(_texture);
		return image;
	}

	private static GUIText Text(string _name, string _text)
	{
		GUIText text = new GameObject(_name).AddComponent<GUIText>();
		text.text = _text;
		return text;
	}
}

// Stand-in for the Unity engine's Resources folder: the art that the game's code loads by name is
// blank placeholder textures of that name, one of each, made when first asked for.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		private static Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string _path)
		{
			Object asset;
			if (!s_Loaded.TryGetValue(_path, out asset)) s_Loaded[_path] = asset = new Texture2D(_path);
			return asset;
		}
	}
}

// Stand-in for the Unity engine's assets and effects: sounds print their name when played,
// particle emitters and projectors only hold their state, text assets hold their text, and WWW
// and AssetBundle read file:// paths, a bundle's objects being blank placeholders named as asked.
using System;
using System.IO;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string _name) { name = _name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying;
		public void Play() { if (clip != null) { isPlaying = true; Player.Event("sound: " + clip.name); } }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip _clip) { if (_clip != null) Player.Event("sound: " + _clip.name); }
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string _name, string _text) { name = _name; text = _text; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Projector : Behaviour { }

	/// <summary>Reads file:// addresses only; the read is done by the first frame that asks.</summary>
	public class WWW
	{
		public string url;
		public string error;
		private byte[] m_Bytes;
		public WWW(string _url)
		{
			url = _url;
			if (!_url.StartsWith("file://")) { error = "only file:// can be read here"; return; }
			try { m_Bytes = File.ReadAllBytes(_url.Substring(7)); }
			catch (Exception e) { error = e.Message; }
		}
		public bool isDone { get { return true; } }
		public byte[] bytes { get { return m_Bytes; } }
		public AssetBundle assetBundle { get { return m_Bytes == null ? null : new AssetBundle { name = Path.GetFileName(url) }; } }
	}

	/// <summary>A bundle read from a file: the objects asked of it are blank placeholders of that name.</summary>
	public class AssetBundle : Object
	{
		public Object Load(string _name)
		{
			GameObject go = new GameObject(_name, true);
			return go;
		}
	}
}

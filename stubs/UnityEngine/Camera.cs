// Stand-in for the Unity engine's camera (its field of view; nothing is drawn), the legacy
// Animation component (a clip prints its name when it starts) and the phone's vibration (printed).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
	}

	public class Animation : Behaviour
	{
		private string m_Playing;
		/// <summary>Fades to the clip; only a clip that isn't already playing starts (and is printed).</summary>
		public void CrossFade(string _clip)
		{
			if (_clip == m_Playing) return;
			m_Playing = _clip;
			Player.Event("animation: " + _clip);
		}
		public bool IsPlaying(string _clip) { return _clip == m_Playing; }
	}

	public static class Handheld
	{
		public static void Vibrate() { Player.Event("vibrate"); }
	}
}

// Stand-in for the Unity engine's random numbers: one generator, seeded anew at each start, so that runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		internal static System.Random s_Generator = new System.Random(1);
		public static float value { get { return (float)s_Generator.NextDouble(); } }
		public static float Range(float _min, float _max) { return _min + (_max - _min) * value; }
	}
}

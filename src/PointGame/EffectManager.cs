using UnityEngine;

namespace PointGame
{
	/// <summary>
	/// The point table's screen effects: Play shows an effect's prefab (its path under Resources) over
	/// the pages, plays its particles and takes it away when they are done.
	/// </summary>
	public static class EffectManager
	{
		public const string GrandJackpotStar = "Prefabs/PointGame/GrandJackpotStar";

		private const float EffectSeconds = 3f;

		public static void Play(string path)
		{
			GameObject effect = Object.Instantiate(Resources.Load<GameObject>(path), GameObject.Find("DyUIRoot").transform);
			effect.GetComponent<ParticleSystem>().Play();
			Object.Destroy(effect, EffectSeconds);
		}
	}
}

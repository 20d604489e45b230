// Stand-in for Particle Playground (PlaygroundParticlesC): holds the settings the game sets; nothing
// is emitted or drawn here.
using UnityEngine;

namespace ParticlePlayground
{
	public class WorldObject
	{
		public GameObject gameObject;
	}

	public class PlaygroundParticlesC : MonoBehaviour
	{
		public float scale = 1f;
		public WorldObject worldObject = new WorldObject();
	}
}

/*
 * Plays the particle system on the FireWork object each time a player-tagged collider enters this
 * trigger; Start must run first to fetch that particle system.
 */
using UnityEngine;

public class EndTriggerFirework : MonoBehaviour
{
	ParticleSystem fireworkParticle;
	public GameObject FireWork;
    bool armed = true;
	// Use this for initialization
	void Start ()
	{
		fireworkParticle = FireWork.GetComponent<ParticleSystem>();
	}
    void OnTriggerEnter(Collider actor)
    {
        if (actor.tag == "Player" && armed)
        {
			fireworkParticle.Play();
        }
    }
}

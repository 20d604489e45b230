/*
 * Limits how often music can be "shot". Update adds up elapsed time. OnPlayMusic acts only after
 * more than 1/shootsPerSecond seconds have passed: it plays both particle systems and the clip,
 * then writes each nearby character's squared distance into every Blackboard on that character's
 * root object.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour {
	
	public float radius = 25;
	public float shootsPerSecond = 2;
	public AudioClip musicSound;
	public GameObject musicParticleGO1;
	public GameObject musicParticleGO2;
	
	private float shootDelay;
	private float shootFrequency;
	private bool useTouchOnEditor;
	private ParticleSystem musicParticle1;
	private ParticleSystem musicParticle2;

	private void Start () {
		useTouchOnEditor = this.gameObject.GetComponent<CameraController>().useTouchOnEditor;
		// With the default of 2 shots per second, the interval is 0.5 seconds.
		shootFrequency = (1 / shootsPerSecond);

		musicParticle1 = musicParticleGO1.GetComponent<ParticleSystem>();
		musicParticle2 = musicParticleGO2.GetComponent<ParticleSystem>();
	}

	private void Update () {
		shootDelay = shootDelay + Time.deltaTime;
	}
	
	public void StopParticles() {
		this.musicParticle1.Stop();
		this.musicParticle2.Stop();
		this.musicParticle1.Clear();
		this.musicParticle2.Clear();
	}
	
	public void OnPlayMusic() {
		if (shootDelay > shootFrequency) {
			
			this.musicParticle1.Play();
			this.musicParticle2.Play();
			audio.PlayOneShot(musicSound);
			
			// Add new sound on enemies
			Collider[] hits = Physics.OverlapSphere(transform.position, radius, 1 << LayerMask.NameToLayer ("Characters")); 
			for (int i = 0; i < hits.Length; i++) {
				// The value is squared, so a character 3 units away stores 9.
				float sqrDistance = (hits[i].transform.position - transform.position).sqrMagnitude;
				GetRootGameObject root = hits[i].GetComponent<GetRootGameObject>();
				// Colliders without GetRootGameObject are skipped.
				if(root != null) {
					GameObject rootGO = root.RootGO;
					NodeCanvas.Blackboard[] bs = rootGO.GetComponents<NodeCanvas.Blackboard>();
					for(int j = 0; j < bs.Length; j++)
						bs[j].SetDataValue( "sqrDistanceToMusic" , sqrDistance );
				}
				
			}
			
			// The timer resets only after a shot, so calls made inside the interval do nothing.
			shootDelay = 0;
		}
	}

	private void OnDestroy() {
	}
}

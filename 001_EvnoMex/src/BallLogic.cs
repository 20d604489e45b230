/*
 * Drives a thrown ball. It stays in a static list of active balls while alive and becomes
 * detectable on its first contact. It squashes and plays a sound on the first bounce, then settles
 * once it sleeps or lands on near-flat ground after enough bounces. Settling freezes the body,
 * disables its colliders and destroys the object three seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallLogic : MonoBehaviour, IAIIdentifier
{
	private bool isDetectable;

	private int bounce;

	private AudioSource _audioSource;

	public int Id { get; set; }

	public bool IsDetectable
	{
		get
		{
			return this.isDetectable;
		}
	}

	public bool IsSpecialBall { get; set; }

	private void Awake()
	{
		// Awake adds and OnDestroy removes, so ActiveBalls holds only balls whose objects have not
		// been destroyed.
		BallLogic.ActiveBalls.Add(this);
	}

	private void OnDestroy()
	{
		BallLogic.ActiveBalls.Remove(this);
	}

	private void Start()
	{
		// A global physics setting: every object on the Ball layer passes through every other, not
		// just this ball.
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Ball"), LayerMask.NameToLayer("Ball"));
		this._audioSource = base.GetComponent<AudioSource>();
	}

	private void FixedUpdate()
	{
		// runonce makes settling happen once, whether it is triggered here by sleep or by a
		// collision.
		if (this.runonce && base.rigidbody.IsSleeping())
		{
			this.PostLandingActions();
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		this.isDetectable = true;
		this.bounce++;
		string tag = collision.gameObject.tag;
		ContactPoint contactPoint = collision.contacts[0];
		Vector3 normal = contactPoint.normal;
		if (this.bounce == 1)
		{
			this._audioSource.pitch = UnityEngine.Random.Range(0.8f, 1f);
			this._audioSource.Play();
			base.StartCoroutine(this.Squash());
		}
		else if (this.bounce >= 3)
		{
			// An angle of 165 to 180 degrees to straight down means the normal is within 15
			// degrees of straight up. From the third bounce on, such a non-Animal contact settles
			// the ball without waiting for it to sleep.
			float angle = Vector3.Angle(normal, Vector3.down);
			if (angle <= 180f && angle >= 165f && !tag.Equals("Animal"))
			{
				this.PostLandingActions();
			}
		}
	}

	private void OnCollisionStay(Collision collision)
	{
		string tag = collision.gameObject.tag;
		if (tag.Equals("Animal"))
		{
			Vector3 normal = collision.contacts[0].normal;
			// Each physics step spent touching an animal adds an impulse along the contact normal,
			// scaled by repulsionMultiplier.
			base.rigidbody.AddForce(normal * this.repulsionMultiplier, ForceMode.Impulse);
		}
	}

	private void PostLandingActions()
	{
		this.runonce = false;
		// Making the body kinematic and disabling the colliders keeps the ball still and out of
		// further collisions during the wait before destruction.
		base.rigidbody.isKinematic = true;
		Collider[] components = base.gameObject.GetComponents<Collider>();
		foreach (Collider collider in components)
		{
			collider.enabled = false;
		}
		base.StartCoroutine(this.Wait(3f));
	}

	private IEnumerator Wait(float time)
	{
		yield return new WaitForSeconds(time);
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	private IEnumerator Squash()
	{
		// Flattens the ball to 0.5 x 0.2 x 0.5 for 0.1 seconds, then restores a uniform 0.375
		// scale.
		this.ballSize.x = 0.5f;
		this.ballSize.y = 0.2f;
		this.ballSize.z = 0.5f;
		base.transform.localScale = this.ballSize;
		yield return new WaitForSeconds(0.1f);
		this.ballSize.x = 0.375f;
		this.ballSize.y = 0.375f;
		this.ballSize.z = 0.375f;
		base.transform.localScale = this.ballSize;
		yield break;
	}

	public static readonly List<BallLogic> ActiveBalls = new List<BallLogic>();

	private bool runonce = true;

	private Vector3 ballSize = default(Vector3);

	public float repulsionMultiplier = 2f;
}

/*
 * Snowball that spins its model and grows while flagged. The first root object reaching its
 * trigger is destroyed, and the hidden animal is shown.
 */
using UnityEngine;

public class SnowballLogic : MonoBehaviour
{

    public GameObject snowballModel;
	public GameObject animalInsideSnowball;
	

    [HideInInspector]
    public bool startGrow;

    [HideInInspector]
    public bool startRotate;

    private float growthAmount;
    public float rotationsPerFrame = 40.0f;
    public float growTo = 5f;
    public float growthRate = 0.5f;

	private bool armed = true;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (startRotate)
        {
            snowballModel.transform.Rotate(new Vector3(rotationsPerFrame * Time.deltaTime, 0.0f, 0.0f), Space.Self);
        }

        if (startGrow)
        {
            // Growth stops once x scale passes growTo. The last step can overshoot by up to
            // growthRate times one frame's time.
            if (transform.localScale.x <= growTo)
            {
                growthAmount = growthRate * Time.deltaTime;
                this.transform.localScale += new Vector3(growthAmount, growthAmount, growthAmount);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
		GetRootGameObject getRoot = other.GetComponent<GetRootGameObject>();
		// Colliders without GetRootGameObject are ignored.
		if (getRoot == null) {
			return;
		}

		GameObject carGO = getRoot.RootGO;
		// The armed flag makes this a one-shot: later entries do nothing.
		if (armed) {
			Destroy (carGO);
			animalInsideSnowball.SetActive (true);
			armed = false;
		}
    }
}

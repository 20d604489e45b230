/*
 * Spawns a ball rigidbody whenever the HUD throw event fires, limited to `shootsPerSecond`.
 * `Update` adds elapsed time to `shootDelay`. A throw happens only once that exceeds
 * `shootFrequency`, and the throw resets it. A null `ballId` spawns `projectile`, and any other
 * value spawns `specialBall` and flags its `BallLogic`. The handler subscribed in `Start` is
 * removed in `OnDestroy`.
 */
using UnityEngine;

public class ThrowItems : MonoBehaviour
{
    public Rigidbody projectile;
    public Rigidbody specialBall;
    public float shootsPerSecond = 2.0f;
    public float shootSpeed = 15.0f;

    float shootDelay = 0.0f;
    float shootFrequency = 0.0f;
    private int counter = 1;
    bool useTouchOnEditor;
    CharacterController characterController;
    void Start()
    {
        characterController = gameObject.GetComponentInParent<CharacterController>();
        useTouchOnEditor = GetComponent<CameraController>().useTouchOnEditor;
        // 2 shots per second gives a 0.5 s minimum gap. A value of 0 gives infinity, so no throw
        // ever passes the check.
        shootFrequency = 1.0f / shootsPerSecond;

        HudActions.OnThrowItem += OnThrowBallClicked;
    }

    void Update()
    {
        shootDelay += Time.deltaTime;
    }

    public void OnThrowBallClicked(string ballId)
    {

        if (shootDelay > shootFrequency)
        {

            Vector3 position = transform.position;
            Vector3 speed = transform.forward;

            // The spawn point is one unit ahead of this transform along its forward direction.
            position += speed;
            speed *= shootSpeed;

            Rigidbody instantiatedProjectile;
            if (ballId == null)
            {
                instantiatedProjectile = Instantiate(projectile, position, transform.rotation) as Rigidbody;
            }
            else
            {
                instantiatedProjectile = Instantiate(specialBall, position, transform.rotation) as Rigidbody;
            }
            var Id = (IAIIdentifier)instantiatedProjectile.gameObject.GetComponent(typeof(IAIIdentifier));
            // `counter` starts at 1 and grows by one per throw, so every ball from this thrower
            // gets a distinct, increasing `Id`.
            Id.Id = counter;
            counter++;

            // `VelocityChange` ignores mass, so the ball leaves at `shootSpeed` plus the
            // character's current velocity.
            instantiatedProjectile.AddForce(speed + characterController.velocity, ForceMode.VelocityChange);
            instantiatedProjectile.AddTorque(instantiatedProjectile.transform.right * 10, ForceMode.VelocityChange);

            if (ballId != null)
            {
                BallLogic ball = instantiatedProjectile.gameObject.GetComponent<BallLogic>();
                ball.IsSpecialBall = true;
            }

            shootDelay = 0.0f;
        }



    }

    void OnDestroy()
    {
        HudActions.OnThrowItem -= OnThrowBallClicked;
    }

}

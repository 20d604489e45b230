/*
 * Spawns a UI effect that flies a currency icon from an origin transform toward a target point,
 * then destroys itself. Create instantiates the prefab and calls Init, which records the start,
 * the target and a random drift and attaches the icon; LateUpdate then moves and scales it for
 * AnimLength seconds.
 */
using UnityEngine;

public class HUDFlyingResource : MonoBehaviour
{
    public const float AnimLength = 1.5f;
    Vector2 targetPosition;
    Vector2 startSpeed;
    Vector2 startPosition;
    Transform startAnchor;

    public AnimationCurve animCurve;
    public AnimationCurve scaleCurve;



    public static HUDFlyingResource Create(Transform parent, Transform origin, Vector3 target, string currencyType) {

        var asset = Resources.Load<GameObject>("FlyingResource_P");
        var go = Instantiate( asset) as GameObject;
        var result = go.GetComponent<HUDFlyingResource>();
        result.Init(parent, origin, target, currencyType);
        return result;
    }

    public static GameObject GetIconForCurrencyType( string currencyType) {

        var asset = Resources.Load<GameObject>( "FlyingResIcons/" + currencyType);
        if (asset != null) {

            return Instantiate( asset) as GameObject;
        }

        return null;
    }

    void Init(Transform parent, Transform origin, Vector3 target, string currencyType) {

        startAnchor = origin;

        targetPosition = target;
        // Random drift of up to 300 units in any direction; the z part is dropped when it is
        // stored as a Vector2.
        startSpeed = Random.insideUnitSphere * 300;
        startPosition = origin.transform.position;

        gameObject.transform.SetParent( parent, false);

        var icon = GetIconForCurrencyType( currencyType);
        if (icon != null) {
            icon.transform.SetParent(transform, false);
        }
    }

    float time;
    void LateUpdate() {

        time += Time.deltaTime;
        if (time > AnimLength) {
            Destroy(gameObject);
            return;
        }

        if (startAnchor != null) {
            startPosition = startAnchor.position;
        }

        var relTime = time / AnimLength;

        // pos1 drifts linearly along startSpeed and pos2 pulls that point toward the target by
        // animCurve, so at relTime 0.5 pos1 is the start plus half of startSpeed, and a curve
        // value of 1 lands exactly on the target.
        var pos1 = Vector2.Lerp( startPosition, startPosition + startSpeed, relTime);
        var pos2 = Vector2.Lerp( pos1, targetPosition, animCurve.Evaluate(relTime));

        transform.position = pos2;

        var scale = scaleCurve.Evaluate(relTime);
        transform.localScale = new Vector3( scale, scale, scale);
    }


}

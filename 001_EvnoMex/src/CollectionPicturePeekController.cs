/*
 * Shows a picture that flies from a source transform toward its parent's centre, growing from 0.35
 * to full scale and fading in. After Hide it plays the same motion backwards and deactivates
 * itself at the end. Update drives one animFactor between 0 and 1 at six units per scaled second.
 * Every frame it re-reads the source position, so the start point follows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionPicturePeekController : MonoBehaviour {

  #region hooks
  public RawImage rawImage;
  public GameObject movingObject;
  #endregion
  #region private vars

  private const float AnimationSpeed = 6f;
  private const float startScale = 0.35f;

  private float showingTime = 0f;
  private float animFactor = 0f;
  private bool show = false;

  private Transform startPositionTransform = null;
  private Vector2 startPosition = Vector2.zero;
  #endregion
  #region public access

  public float GetShowingTime() {
    return showingTime;
  }

  public void ShowPicture(Texture picture, Transform positionTransform) {
    rawImage.texture = picture;

    movingObject.transform.position = positionTransform.position;
    startPositionTransform = positionTransform;
    // The object is snapped to the source first, so the first frame starts small over it.
    startPosition = (Vector2)movingObject.transform.localPosition;

    animFactor = 0f;
    showingTime = 0f;
    show = true;
    UpdateMovingObjectTransform();
   
    gameObject.SetActive(true);
  }

  public void Hide() {
    show = false;
  }
  #endregion

  private void OnDisable() {
    showingTime = 0f;
    rawImage.texture = null;
    startPositionTransform = null;
  }

  private void Update() {
    if (Input.GetKeyDown(KeyCode.B)) {
      show = false;
    }
    float speed = Time.deltaTime * AnimationSpeed;
    if (show) {
      // showingTime counts unscaled seconds of being shown and drops to zero once hiding starts.
      showingTime += Time.unscaledDeltaTime;
      animFactor += speed;
      if (animFactor > 1f) {
        animFactor = 1f;
      }
    }
    else {
      showingTime = 0f;
      animFactor -= speed;
      if (animFactor <= 0f) {
        gameObject.SetActive(false);
        return;
      }
    }

    UpdateMovingObjectTransform();
  }

  private void UpdateMovingObjectTransform() {
    Transform t = movingObject.transform;
    if (startPositionTransform != null) {
      t.position = startPositionTransform.position;
      startPosition = (Vector2)t.localPosition;
    }
    t.localPosition = Vector2.Lerp(startPosition, new Vector2(0f, 0f), animFactor);
    float scale = Mathf.Lerp(startScale, 1f, animFactor);
    t.localScale = new Vector3(scale, scale, 1f);

    float fade = 1f - animFactor;

    // Ease-out alpha, 1 - (1 - f)^2: f = 0.5 gives 0.75.
    fade = 1f - fade * fade;
    rawImage.color = new Color(1f, 1f, 1f, fade);
  }
}

using UnityEngine;

/// <summary>
/// Контролер глаз бабушек, котороый выдавливает радостные гримасы и плохие олицетворения эмоций старых женщин
/// </summary>
public class EyeController : MonoBehaviour
{	
	/// <summary>
	/// Указатель на положение левого зрачка бабушкиной головы.
	/// </summary>
	public GameObject leftJointController;

	/// <summary>
	/// Указатель на положение правого зрачка бабушкиной головы.
	/// </summary>
	public GameObject rightJointController;

	/// <summary>
	/// Рендерер левого глаза.
	/// </summary>
	public Renderer leftEyeRenderer;

	/// <summary>
	/// Рендерер правого глаза.
	/// </summary>
	public Renderer rightEyeRenderer;

	/// <summary>
	/// Частота смены кадров анимации.
	/// </summary>
	public int frameRate = 30;

	/// <summary>
	/// Соотношение положения зрачка к кадру.
	/// </summary>
	private float offsetRatio = 0.125f;

	private float timer;
	private EyeAnimState state;
	private bool animate;

	/// <summary>
	/// Предыдущие смещения текстуры левого глаза.
	/// </summary>
	private float[] leftPreviousOffsets = new float[2];
	
	/// <summary>
	/// Предыдущие смещения текстуры правого глаза.
	/// </summary>
	private float[] rightPreviousOffsets = new float[2];

	/// <summary>
	/// Координата x левого глаза для принудительной анимации.
	/// </summary>
	private int forceLeftEyeX;

	/// <summary>
	/// Координата y левого глаза для принудительной анимации.
	/// </summary>
	private int forceLeftEyeY;

	private int forceRightEyeX;
	
	private int forceRightEyeY;
	private float overrideCounter;
	private float overrideDuration;

	private const int SCALE_FACTOR = 100;

	void Start ()
	{
		state = EyeAnimState.JOINT;
		animate = false;
		overrideCounter = 0f;
	}

	void Update ()
	{
		if (timer <= 0)
		{
			// Sets the next sample interval; frameRate 30 gives about 0.033 s. A frameRate of zero
			// gives infinity and the eyes stop updating.
			timer = 1f / frameRate;
			animate = true;		
		}
		else
		{
			timer -= Time.deltaTime;
		}

		if (state == EyeAnimState.OVERRIDE)
		{
			// The override timer counts every frame, not just sampled ones.
			overrideCounter += Time.deltaTime;
		}

		if (animate)
		{
			switch (state)
			{
				case EyeAnimState.JOINT:
					UpdateAnimation(leftJointController, leftEyeRenderer, leftPreviousOffsets);
					UpdateAnimation(rightJointController, rightEyeRenderer, rightPreviousOffsets);
					break;
				case EyeAnimState.OVERRIDE:
					UpdateTextureOffset(forceLeftEyeX, forceLeftEyeY, leftEyeRenderer, leftPreviousOffsets);
					UpdateTextureOffset (forceRightEyeX, forceRightEyeY, rightEyeRenderer, rightPreviousOffsets);
					// Override ends only on a sampled frame once the duration has run out.
					if (overrideCounter >= overrideDuration)
					{
						state = EyeAnimState.JOINT;
						overrideCounter = 0f;
						// A zero timer makes the next frame sample joints at once.
						timer = 0f;
					}
					break;
			}
			animate = false;
		}
	}

	public void ForceEyeAnimation(Vector2 leftEyeCoord, Vector2 rightEyeCoord, float duration)
	{
		forceLeftEyeX = Mathf.FloorToInt(leftEyeCoord.x);
		// Y is flipped as 7 minus the value, so a coordinate of 2 gives row 5; this fits
		// coordinates from 0 to 7.
		forceLeftEyeY = Mathf.FloorToInt(7 - leftEyeCoord.y);
		forceRightEyeX = Mathf.FloorToInt(rightEyeCoord.x);
		forceRightEyeY = Mathf.FloorToInt(7 - rightEyeCoord.y);
		state = EyeAnimState.OVERRIDE;
		overrideCounter = 0f;
		overrideDuration = duration;
	}
	
	private void UpdateAnimation(GameObject jointController, Renderer eyeRenderer, float[] previousOffsets)
	{
		float x = jointController.transform.localPosition.x;
		float y = jointController.transform.localPosition.y;

		//de-scale integer conversion, assumes that joint values are not between -1 and 1 or else they would round wrong.
		int factor = SCALE_FACTOR;
		// Joints below 1 in size on both axes are taken as scaled down and multiplied by 100; 0.03 becomes
		// 3. Values of size 1 or more are used as given.
		if (Mathf.Abs(x) >= 1 || Mathf.Abs(y) >= 1)
		{
			factor = 1;
		}
		
		// X is negated, so joint movement and texture offset run in opposite directions.
		int jointScaleX = Mathf.RoundToInt(x * -1 * factor);
		int jointScaleY = Mathf.RoundToInt(y * factor);

		UpdateTextureOffset(jointScaleX, jointScaleY, eyeRenderer, previousOffsets);
	}

	private void UpdateTextureOffset(int jointScaleX, int jointScaleY, Renderer eyeRenderer, float[] previousOffsets)
	{
		// Each step is offsetRatio of the texture; a step of 3 gives 0.375.
		float xOffset = jointScaleX * offsetRatio;  //NOTE: we are re-casting integer to float at this time
		float yOffset = jointScaleY * offsetRatio;

		float prevXOffset = previousOffsets[0];
		float prevYOffset = previousOffsets[1];

		// Offsets are set only when they change, avoiding needless material writes. Both arrays
		// start at zero, so a first offset of zero is never written.
		if (xOffset != prevXOffset || yOffset != prevYOffset)
		{
			Vector2 newEyeOffset = new Vector2(xOffset, yOffset);
			eyeRenderer.material.SetTextureOffset("_MainTex", newEyeOffset);
			
			previousOffsets[0] = xOffset;
			previousOffsets[1] = yOffset;
		}
	}
}

/*
 * Animates a UI Text between strings by fading the old characters out one by one, swapping the
 * text, then fading the new characters in. Each character slides from an offset while its alpha
 * changes. Update advances animPos in character units and marks the vertices dirty; ModifyVertices
 * then edits each character's quad from animPos. While an animation runs, TransitionTo only
 * records the target. When a fade-in ends, AnimationEnded starts another fade-out if the target
 * changed in the meantime.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// A vertex effect to make the text appear and dissapear when a new target text changes
/// </summary>
[RequireComponent(typeof (Text))]
public class TextTransitionEffect : BaseVertexEffect {

	private Text	textObject;
	private string	targetText;
	private float	animPos;
	private float	animLength; 
	private State	state;
	private enum State { 
		Idle,
		FadeIn,
		FadeOut
		}

	public float fadeInCharactersPerSecond = 20.0f;
	public float fadeInCharacterDuration = 6.0f;
	public Vector2 fadeInOffset = new Vector2(20.0f, 0.0f);

	public float fadeOutCharactersPerSecond = 40.0f;
	public float fadeOutCharacterDuration = 6.0f;
	public Vector2 fadeOutOffset = new Vector2(-20.0f, 0.0f);

	public bool IsAnimating()
	{
		return state != State.Idle;
	}

	public void TransitionTo(string text)
	{
		if (textObject == null)
		{
			textObject = GetComponent<Text>();
		}

		targetText = text;
		// A running animation is not restarted; the new target is picked up when the current
		// fade-in ends.
		if (state == State.Idle)
		{
			StartFadeOut();
		}
	}

	public void ShowTextImmediately(string text)
	{
		if (textObject == null)
		{
			textObject = GetComponent<Text>();
		}

		textObject.text = text;
		targetText = text;
		// Idle makes ModifyVertices leave the vertices alone, so the text shows in full at once.
		state = State.Idle;
	}


	private void StartFadeOut()
	{
		animPos = 0.0f;
		// The length covers every character plus one character's fade time, so the last one
		// finishes exactly at the end: 10 characters with duration 6 end at animPos 16.
		animLength = textObject.text.Length + fadeOutCharacterDuration;
		state = State.FadeOut;
	}

	private void StartFadeIn()
	{
		animPos = 0.0f;
		animLength = targetText.Length + fadeInCharacterDuration;
		state = State.FadeIn;
		// The text is swapped only after the old text has fully faded out.
		textObject.text = targetText;       
	}

	void Update()
	{
		if (state != State.Idle)
		{
			float charactersPerSecond;

			if (state == State.FadeIn)
			{
				charactersPerSecond = fadeInCharactersPerSecond;
			}
			else
			{
				charactersPerSecond = fadeOutCharactersPerSecond;
			}

			// Advance the animation
			animPos += Time.deltaTime * charactersPerSecond;
			
			if (animPos >= animLength)
			{
				// The animation ended, start the next one:
                
				AnimationEnded();
			}

			// Tell Unity that we have changed the vertices so the effect gets updated
			if (graphic != null)
			{
				graphic.SetVerticesDirty();
			}
		}
	}

	private void AnimationEnded()
	{
		if (state == State.FadeOut)
		{
			StartFadeIn();
		}
		else
		{
			if (textObject.text != targetText)
			{
				StartFadeOut();
			}
			else
			{
				state = State.Idle;
			}
		}
	}

	public override void ModifyVertices(List<UIVertex> verts)
	{
		if (!IsActive() || state == State.Idle)
		{
			return;
		}

		float charDuration;
		Vector2 offset;

		if (state == State.FadeIn)
		{
			charDuration = fadeInCharacterDuration;
			offset = fadeInOffset;
		}
		else
		{
			charDuration = fadeOutCharacterDuration;
			offset = fadeOutOffset;
		}


		// Characters below animPos minus charDuration are done and those from ceil(animPos) on
		// have not started: with animPos 8.5 and duration 6, characters 2 through 8 are mid-fade.
		int animatingIndex = Mathf.FloorToInt(animPos - charDuration);
		if (animatingIndex < 0)
		{
			animatingIndex = 0;
		}

		int newTextStartIndex = Mathf.CeilToInt(animPos);

		// Each character is treated as one quad of four vertices.
		int charCount = verts.Count / 4;

		if (newTextStartIndex > charCount)
		{
			newTextStartIndex = charCount;
		}

		for (int i = animatingIndex; i < newTextStartIndex; i++)
		{
			// Calculate the current offset and alpha based on animPos:

			float charRatio = Mathf.InverseLerp(i, i + charDuration, animPos);

			if (state == State.FadeOut)
			{
				charRatio = 1.0f - charRatio;
			}

			byte alpha = (byte)(charRatio * 255.0f);
			Vector2 currentOffset = offset * (1.0f - charRatio);

			int first = i * 4;
			int last = first + 4;

			for (int j = first; j < last; j++)
			{
				var v = verts[j];
				v.position.x += currentOffset.x;
				v.position.y += currentOffset.y;
				v.color.a = alpha;

				verts[j] = v;
			}
		}


		// Fade-in hides characters that have not started yet, and fade-out hides characters that
		// have already vanished.
		if (state == State.FadeIn)
		{
			HideCharactersAfter(verts, newTextStartIndex);
		}
		else
		{
			HideCharactersBefore(verts, animatingIndex);
		}
	}

	private void HideCharactersBefore(List<UIVertex> verts, int index)
	{
		int indexVertex = index * 4;

		// The clamp keeps the loop inside the list when animPos runs past the last character.
		if (indexVertex > verts.Count)
		{
			indexVertex = verts.Count;
		}

		for (int i = 0; i < indexVertex; i++)
		{
			var v = verts[i];
			v.color.a = 0;
			verts[i] = v;
		}
	}

	private void HideCharactersAfter(List<UIVertex> verts, int index)
	{
		int count = verts.Count;

		int indexVertex = index * 4;

		for (int i = indexVertex; i < count; i++)
		{
			var v = verts[i];
			v.color.a = 0;
			verts[i] = v;
		}
	}
}

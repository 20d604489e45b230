/*
 * Scores the main animal's size in the frame. Its larger width or height fraction gives a base
 * score, which is then cut down when too little of its bounds lies inside the frame.
 */
using UnityEngine;
using System;

public class SizeAward : CaptureAward {

    public SizeAward() { 
    
    }

    /// <summary>
    /// Returns the area of the intersection of two rectangles, or 0 when they do not overlap.
    /// Example: (0,0,10,10) and (5,5,10,10) overlap in a 5 x 5 square, giving 25.
    /// </summary>
    private static float RectOverlapArea(Rect a, Rect b)
    {
        Vector2 min = Vector2.Max(a.min, b.min);
        Vector2 max = Vector2.Min(a.max, b.max);

        float xArea = max.x - min.x;
        float yArea = max.y - min.y;

        if (xArea < 0 || yArea < 0)
            return 0;
        else
            return xArea * yArea;
    }

	public override CaptureScore GetScore(Capture capture) {
		var score = 0;
		var maxScore = 0;
		var finalPercentage = 0;
		float percentage = 0;

		var animal = capture.mainAnimal;
		if (animal != null) {

            // The frame is centred on the screen, so the margin on each side is half the size
            // difference.
            Vector2 invisible = (capture.screenDimensions - capture.frameSize) / 2;
            Rect frame = new Rect(invisible.x, invisible.y, capture.frameSize.x, capture.frameSize.y);
            Rect animalBounds = animal.bounds2D;

            float overlapArea = RectOverlapArea(frame, animalBounds);

            float absoluteArea = (animalBounds.width * animalBounds.height);

            float sizeThreshold = PictureScoreUtil.GetSizeThreshold(animal);

            float percentOverlapRequired = 1;
            if (sizeThreshold > 0) {
                // Example: with a threshold of 0.8 and 75% of the bounds inside the frame, the
                // factor is 0.75 / 0.8 = 0.9375. At 80% or more inside, it clamps to 1.
                percentOverlapRequired = Mathf.Clamp01(overlapArea / (absoluteArea * sizeThreshold));
            }

			float sizeWidth = animalBounds.width / capture.frameSize.x;
			float sizeHeight = animalBounds.height / capture.frameSize.y;
			// Uses the whole bounds, including any part outside the frame; the overlap factor
			// accounts for that part separately.
			percentage = Mathf.Max(sizeWidth, sizeHeight);
			capture.SizePercentage = percentage * 100;

			finalPercentage = System.Convert.ToInt32(percentage * 100);
			score = PictureScoreUtil.GetSizeScore(finalPercentage, animal);
			maxScore = PictureScoreUtil.GetMaxSizeScore(animal.AnimalUid, animal.encounterId);

            // Penalize for not capturing enoguh area
            score = Mathf.RoundToInt(score * percentOverlapRequired);
		}


		var finalScore = CalculateScore(score, maxScore, MIN_SCORE_ALLOWED);
		var scorePct = CalculatePercentage(score, maxScore, MIN_SCORE_ALLOWED);
		var debug = String.Format("S: {0}", finalPercentage);

		return new CaptureScore {
			key = "SizeAward",
			title = "PICSCORE_SIZE",
			score = finalScore,
			raw_score = score,
			scorePct = scorePct,
			debug = debug
		};
	}

}

/*
 * Scores how large the main animal's head hitbox appears inside the frame. The larger of its width
 * and height fractions is used.
 */
using UnityEngine;
using System;

public class HeadSizeAward : CaptureAward {

    public HeadSizeAward() { 
    
    }

	public override CaptureScore GetScore(Capture capture) {
		var score = 0;
		var maxScore = 0;
		var finalPercentage = 0;
		float percentage = 0;

		var animal = capture.mainAnimal;
		if (animal != null) {
			var headHitbox = PictureScoreUtil.GetHeadHitbox(animal);

			if (headHitbox != null) {

				float width = headHitbox.bounds.width / capture.frameSize.x;
				float height = headHitbox.bounds.height / capture.frameSize.y;
				// Example: a 400 x 200 head in a 1600 x 900 frame gives 0.25 and 0.22, so 0.25 is
				// used, which becomes 25 below.
				percentage = Mathf.Max(width, height);
				capture.HeadSizePercentage = percentage * 100;
				finalPercentage = System.Convert.ToInt32(percentage * 100);

				score = PictureScoreUtil.GetHeadSizeScore(finalPercentage, animal);
				maxScore = PictureScoreUtil.GetMaxHeadSizeScore(animal.AnimalUid, animal.encounterId);
			}
		}


		var finalScore = CalculateScore(score, maxScore, MIN_SCORE_ALLOWED);
		var scorePct = CalculatePercentage(score, maxScore, MIN_SCORE_ALLOWED);
		var debug = String.Format("S(Head): {0}", finalPercentage);

		// Shares the key and title of SizeAward, since the analyzer reports only one of them.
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

/*
 * Scores how the main animal's head faces the camera. It measures the angle between the reversed
 * camera forward and the head's forward, compares it with an ideal angle from PictureScoreUtil,
 * and scales the result by the animal's hitbox score.
 */
using UnityEngine;
using System;
public class FacingAward : CaptureAward {

    public FacingAward() { 
    
    }

	public override CaptureScore GetScore(Capture capture) {
		var score = 0;
		var maxScore = 0;

		float angle = 0;
		var animal = capture.mainAnimal;

		if (animal != null) {
			// An angle of 0 means the head points straight back at the camera.
			angle = Vector3.Angle(-capture.cameraForward, animal.forward);
			if (angle > 180) {
				angle = 360 - angle;
			}

			capture.Facing = angle;

			var idealAngle = PictureScoreUtil.GetAngleCenter(animal);
			float angleDiff = Math.Abs(angle - idealAngle);

			score = PictureScoreUtil.GetFacingScore(angleDiff, animal);
			maxScore = PictureScoreUtil.GetMaxFacingScore(animal.AnimalUid, animal.encounterId);

			// Apply multiplier based on hitbox score
			score = Mathf.RoundToInt(score * animal.GetHitboxScore());
		}
	
		// Without a main animal, the maximum stays 0, so the result is the floor of 2 stars, or
		// 0.2.
		var finalScore = CalculateScore(score, maxScore, MIN_SCORE_ALLOWED);
		var scorePct = CalculatePercentage(score, maxScore, MIN_SCORE_ALLOWED);
		var debug = String.Format("F: {0}", angle.ToString());

		return new CaptureScore {
			key = "FacingAward",
			title = "PICSCORE_ANGLE",
			score = finalScore,
			raw_score = score,
			scorePct = scorePct,
			debug = debug
		};
	}

}

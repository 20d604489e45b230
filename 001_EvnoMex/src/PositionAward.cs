/*
 * Scores how close the main animal's 2D bounds centre lies to an ideal frame position supplied per
 * animal by PictureScoreUtil.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class PositionAward : CaptureAward {

    public PositionAward() { 
    
    }

	public override CaptureScore GetScore(Capture capture) {
		float distance = 0;
		var finalPos = 0;
		int minPos = 0;
		int resultScore = 0;
		string debug = string.Empty;
		
		var animal = capture.mainAnimal;
		if (animal != null) {
			// Converts the bounds centre from screen coordinates to a 0..1 position in the frame
			// by removing the margin around the frame.
			Vector2 center = animal.bounds2D.center - ((capture.screenDimensions - capture.frameSize) / 2);
			Vector2 animalCenter = new Vector2(center.x / capture.frameSize.x, center.y / capture.frameSize.y);

			// The first two entries are read as the ideal x and y in the same 0..1 frame space.
			List<float> acceptedCenter = PictureScoreUtil.GetPositionCenter(animal);
			distance = Vector2.Distance(animalCenter, new Vector2(acceptedCenter[0], acceptedCenter[1]));
			// Example: a centre of (0.5, 0.5) against an ideal of (0.5, 0.4) is 0.1 apart, giving
			// 10.
			finalPos = System.Convert.ToInt32(distance * 100);

			resultScore = PictureScoreUtil.GetPositionScore(finalPos, animal);
			minPos = PictureScoreUtil.GetMaxPositionScore(animal.AnimalUid, animal.encounterId);
			debug = String.Format("C:({0},{1})", Math.Round(animalCenter[0], 2 ), Math.Round(animalCenter[1] ,2));
		}

		// minPos holds the maximum position score, which serves as the divisor.
		var finalScore = CalculateScore(resultScore, minPos, MIN_SCORE_ALLOWED);
		var scorePct = CalculatePercentage(resultScore, minPos, MIN_SCORE_ALLOWED);

		capture.Position = finalPos;
		debug = String.Format("D: {0} - {1}", finalPos, debug);

		return new CaptureScore {
			key = "PositionAward",
			title = "PICSCORE_SPOT",
			score = finalScore,
			raw_score = resultScore,
			scorePct = scorePct,
			debug = debug
		};
	}

}

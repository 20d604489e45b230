/*
 * Scores how close the main animal's head hitbox centre sits to the middle of the visible frame.
 * The measurement is expressed as a distance in hundredths of the frame size. Without a head
 * hitbox, the score falls to the minimum.
 */
using UnityEngine;
using System;
public class HeadPositionAward : CaptureAward {

    public HeadPositionAward() { 
    
    }

	public override CaptureScore GetScore(Capture capture) {
		float distance = 0;
		var finalPos = 0;
		int minPos = 0;
		int resultScore = 0;
		string debug = string.Empty;
		
		var animal = capture.mainAnimal;
		if (animal != null) {

			var headHitbox = PictureScoreUtil.GetHeadHitbox(animal);
			if (headHitbox != null) {
				// Shifts screen coordinates into frame coordinates. Example: a 1920x1080 screen
				// with a 1600x900 frame gives an offset of (160, 90), so a head at (960, 540)
				// becomes (800, 450), which is (0.5, 0.5) once normalised.
				Vector2 center = headHitbox.bounds.center - ((capture.screenDimensions - capture.frameSize) / 2);
				Vector2 animalCenter = new Vector2(center.x / capture.frameSize.x, center.y / capture.frameSize.y);
				Vector2 acceptedCenter = new Vector2(0.5f, 0.5f);

				distance = Vector2.Distance(animalCenter, acceptedCenter);
				// The distance is scaled by 100 and rounded; a frame corner lies about 71 away
				// from the centre.
				finalPos = System.Convert.ToInt32(distance * 100);

				resultScore = PictureScoreUtil.GetHeadPositionScore(finalPos, animal);
				// Despite its name, minPos receives the maximum score used as the divisor.
				minPos = PictureScoreUtil.GetMaxHeadPositionScore(animal.AnimalUid, animal.encounterId);
				debug = string.Format("C:({0},{1})", Math.Round(animalCenter[0], 2 ), Math.Round(animalCenter[1] ,2));
			}
	        
		}

		var finalScore = CalculateScore(resultScore, minPos, MIN_SCORE_ALLOWED);
		var scorePct = CalculatePercentage(resultScore, minPos, MIN_SCORE_ALLOWED);

		capture.HeadPosition = finalPos;
		debug = String.Format("(Head) D: {0} - {1}", finalPos, debug);

		// Uses the same key and title as PositionAward, because the analyzer keeps only one of the
		// two.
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

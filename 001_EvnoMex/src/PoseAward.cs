/*
 * Scores the main animal's pose using PictureScoreUtil. It adds a special-tag description only
 * when the pose earns points.
 */
using UnityEngine;


public class PoseAward : CaptureAward {

    public PoseAward() { 
    
    }

	public override CaptureScore GetScore(Capture capture) {
		var score = 0;
		var maxScore = 0;

		string debug = string.Empty;
		string specialTagDescription = string.Empty;

		var animal = capture.mainAnimal;
		if (animal != null) {
			score = PictureScoreUtil.GetPoseScore(animal);
			maxScore = PictureScoreUtil.GetMaxPoseScore(animal.AnimalUid, animal.encounterId);

			// The description is fetched only for a pose that scored, so it stays empty otherwise.
			if (score > 0) {
				specialTagDescription = PictureScoreUtil.GetSpecialTagDescription(animal);
			}

			debug = string.Format("EP: {0} A:{1} F:{2} / SP: {3}", animal.evaluatePose, animal.animation, animal.animationFrame, animal.specialTag);
		}

		// No minimum applies; like the group score, this is flagged as a bonus.
		var finalScore = CalculateScore(score, maxScore);
		var scorePct = CalculatePercentage(score, maxScore);

		return new CaptureScore {
			key = "PoseAward",
			title = "Pose",
			score = finalScore,
			raw_score = score,
			scorePct = scorePct,
			bonus = true,
			debug = debug,
			specialTagDesc = specialTagDescription
		};
	}
}

/*
 * Awards a bonus for photographing several animals that share the main animal's AnimalUid.
 */
using UnityEngine;
using System;
public class GroupAward : CaptureAward {

    public GroupAward() { 
    
    }

	public override CaptureScore GetScore(Capture capture) {
		var score = 0;
		var maxScore = 0;
		var groups = 0;

		var animal = capture.mainAnimal;
		if (animal != null) {
			var animalUid = animal.AnimalUid;
			// The count includes the main animal itself, so a lone animal gives 1 and earns no
			// group score.
			for (int index = 0 ; index < capture.animals.Count ; index++) {
				var anim = capture.animals[index];

				if (anim.AnimalUid == animalUid) {
					groups += 1;
				}
			}

			if (groups > 1) {
				score = PictureScoreUtil.GetGroupScore(groups, animal);
			}

			maxScore = PictureScoreUtil.GetMaxGroupScore(animalUid, animal.encounterId);
		}
							
		capture.GroupSize = groups;

		// No minimum applies here, unlike the framing awards, so a missing group scores 0.
		var finalScore = CalculateScore(score, maxScore);
		var scorePct = CalculatePercentage(score, maxScore);
		var debug = String.Format("G: {0}", groups);

		return new CaptureScore {
			key = "GroupAward",
			title = "Group",
			score = finalScore,
			raw_score = score,
			scorePct = scorePct,
			bonus = true,
			debug = debug
		};
	}
}

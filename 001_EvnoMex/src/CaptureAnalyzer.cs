/*
 * Builds the list of scores for one capture. The body and head framing pairs are both computed,
 * and only the pair with the larger summed percentage is kept; its choice is recorded in
 * IsHeadCloseUp. The pose, facing and group awards then follow, but only when the capture has
 * animals.
 */
using UnityEngine;
using System.Collections.Generic;
public class CaptureAnalyzer {


	/// <summary>
	/// Awards run in the order they are added here, which is also the order of their scores after
	/// the framing pair.
	/// </summary>
	private List<ICaptureAward> jury;

	public CaptureAnalyzer() {
		jury = new List<ICaptureAward>();

		jury.Add(new PoseAward());
		jury.Add(new FacingAward());
		jury.Add(new GroupAward());
	}

	public List<CaptureScore> GenerateScore(Capture capture) {
        var captureScoring = new List<CaptureScore>();

        var positionCaptureScore = new PositionAward().GetScore(capture);
        var sizeCaptureScore = new SizeAward().GetScore(capture);

        var headPositionCaptureScore = new HeadPositionAward().GetScore(capture);
        var headSizeCaptureScore = new HeadSizeAward().GetScore(capture);

        var animalPctScore = positionCaptureScore.scorePct + sizeCaptureScore.scorePct;
        var headPctScore = headPositionCaptureScore.scorePct + headSizeCaptureScore.scorePct;

        // Ties go to the body pair. Example: body 0.6 + 0.5 = 1.1 against head 0.7 + 0.3 = 1.0
        // keeps the body scores.
        if(animalPctScore >= headPctScore) {
            captureScoring.Add(positionCaptureScore);
            captureScoring.Add(sizeCaptureScore);
            capture.IsHeadCloseUp = false;

        }else {
            captureScoring.Add(headPositionCaptureScore);
            captureScoring.Add(headSizeCaptureScore);
            capture.IsHeadCloseUp = true;
        }

        if (capture.AnimalCount() > 0) {
            foreach (var captureAward in jury) {
                captureScoring.Add(captureAward.GetScore(capture));
            }
        }

        return captureScoring;
	}



}

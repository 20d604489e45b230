/*
 * Base for the awards. It turns a raw score and its maximum into a star value out of MAX_STARS or
 * into a fraction, each raised to an optional minimum.
 */
using UnityEngine;

public abstract class CaptureAward : ICaptureAward {

    public const float MAX_STARS = 10;
    public const int MIN_SCORE_ALLOWED = 2;

    public abstract CaptureScore GetScore(Capture capture);

    protected CaptureAward() { 
    }

	/// <summary>
	/// Example: a score of 7 with a maximum of 9 gives 7 * 10 / 9 = 7.78, which rounds to 8. A
	/// maximum of zero yields 0, which the minimum may then raise.
	/// </summary>
	protected int CalculateScore(int score, int maxScore, int minScore = 0) {
		int finalScore = 0;
		if (maxScore > 0) {
			finalScore = (int)Mathf.Round(score * MAX_STARS / maxScore);	
		}
		return (finalScore < minScore) ? minScore : finalScore;
	}

	protected float CalculatePercentage(int score, int maxScore, int minScore = 0) {
		float percent = 0;

		if (maxScore > 0) {
			percent = System.Convert.ToSingle(score) / System.Convert.ToSingle(maxScore);
		}			
		float minAllowedPercent = 0;

		if(minScore > 0) {
			// A minimum in stars becomes a fraction; for example, MIN_SCORE_ALLOWED 2 gives 0.2.
			minAllowedPercent = (minScore / MAX_STARS);
		}

		return (percent < minAllowedPercent) ? minAllowedPercent : percent;
	}
}

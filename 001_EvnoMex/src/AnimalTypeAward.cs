/*
 * Returns a score that carries only a title and no points.
 */
using UnityEngine;

class AnimalTypeAward : CaptureAward {

    public AnimalTypeAward() { 
    
    }

	public override CaptureScore GetScore(Capture capture) {
		return new CaptureScore {
			title = "AnimalTypeAward"
		};
	}
}

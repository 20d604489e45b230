using UnityEngine;
using System.Collections;

// The harmonica tutorial world; the Hobo speaks, as in TutorialWorldGoofball.
public class TutorialWorldHarmonica : TutorialWorld {
	
	private TutorialWorldHarmonica(Tutorial tutorial) : base(tutorial) {}
	
	// Run this world. Should be called as the target of a StartCoroutine() call.
	public static YieldInstruction Run(Tutorial tutorial) {
		return tutorial.StartCoroutine(new TutorialWorldHarmonica(tutorial).MainCoroutine());
	}
	
	private IEnumerator MainCoroutine() {
		
		yield return null;
		WorldContext ctx = new WorldContext();
		
		// Disallow interaction with the world while this
		// cutscene is playing.
		BlockUserInput(ctx);
		yield return new WaitForSeconds(0.5f);
		
		yield return Message("TUT_HARMONICA_1");
		yield return Message("TUT_HARMONICA_2");
		
		// Resume user input.
		UnblockUserInput(ctx);
	}
	
	// Utility method for readability. Displays the message and waits with
	// the same semantics as tutorialWorld.tut.Message().
	private YieldInstruction Message(string text, bool block = true) {
		return tut.Message("Hobo", text, block);
	}
}

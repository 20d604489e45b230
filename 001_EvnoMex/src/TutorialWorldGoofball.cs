using UnityEngine;
using System.Collections;

// The tutorial world in which the Hobo speaks.
public class TutorialWorldGoofball : TutorialWorld {
	
	private TutorialWorldGoofball(Tutorial tutorial) : base(tutorial) {}
	
	// Run this world. Should be called as the target of a StartCoroutine() call.
	public static YieldInstruction Run(Tutorial tutorial) {
		return tutorial.StartCoroutine(new TutorialWorldGoofball(tutorial).MainCoroutine());
	}
	
	private IEnumerator MainCoroutine() {
		
		// Waiting one frame lets the scene finish starting before input is blocked and dialogue
		// begins.
		yield return null;
		WorldContext ctx = new WorldContext();
		
		// Disallow interaction with the world while this
		// cutscene is playing.
		BlockUserInput(ctx);
		
		// Just in case.
		yield return new WaitForSeconds(0.5f);
		
		// Each Message blocks by default, so the four lines show strictly one after another.
		yield return Message("TUT_GOOFBALL_1");
		yield return Message("TUT_GOOFBALL_2");
		yield return Message("TUT_GOOFBALL_3");
		yield return Message("TUT_GOOFBALL_4");
		
		// Resume user input.
		UnblockUserInput(ctx);
		
	}
	
	// Utility method for readability. Displays the message and waits with
	// the same semantics as tutorialWorld.tut.Message().
	public YieldInstruction Message(string text, bool block = true) {
		return tut.Message("Hobo", text, block);
	}
	
}

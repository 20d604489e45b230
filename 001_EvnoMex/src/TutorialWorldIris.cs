using UnityEngine;
using System.Collections;

// The tutorial world in which Iris introduces the lab.
public class TutorialWorldIris : TutorialWorld {
	
	private TutorialWorldIris(Tutorial tutorial) : base(tutorial) {}
	
	// Run this world. Should be called as the target of a StartCoroutine() call.
	public static YieldInstruction Run(Tutorial tutorial) {
		return tutorial.StartCoroutine(new TutorialWorldIris(tutorial).MainCoroutine());
	}
	
	private IEnumerator MainCoroutine() {
		
		yield return null;
		WorldContext ctx = new WorldContext();
		
		// Disallow interaction with the world while this
		// cutscene is playing.
		BlockUserInput(ctx);
		
		// Show Iris and focus on her.
		GameObject iris = Object.Instantiate(TutorialWorldNPCResources.Load().npcIrisPrefab) as GameObject;
		yield return CameraFocusPosition(iris.transform.position);
		yield return Message("TUT_IRIS_1");
		
		// Then the lab, which the player taps.
		yield return CameraFocusBuilding(ctx.mainLab);
		yield return Message("TUT_IRIS_2", false);
		yield return WaitForTapOnBuilding(ctx, ctx.mainLab);
		yield return Message("TUT_IRIS_3");
		tut.tutorialMessage.Hide();
		
		Object.Destroy(iris);
		// The caller sets no flag for Iris, so it is set here.
		Tutorial.SetFlag(Tutorial.Flags.IrisDone);
		
		// Resume user input.
		UnblockUserInput(ctx);
	}
	
	// Utility method for readability. Displays the message and waits with
	// the same semantics as tutorialWorld.tut.Message().
	private YieldInstruction Message(string text, bool block = true) {
		return tut.Message("Iris", text, block);
	}
}

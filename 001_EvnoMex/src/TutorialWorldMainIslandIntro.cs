using UnityEngine;
using System.Collections;

// The tutorial world that introduces the main island.
public class TutorialWorldMainIslandIntro : TutorialWorld {
	
	private TutorialWorldMainIslandIntro(Tutorial tutorial) : base(tutorial) {}
	
	// Run this world. Should be called as the target of a StartCoroutine() call.
	public static YieldInstruction Run(Tutorial tutorial) {
		return tutorial.StartCoroutine(new TutorialWorldMainIslandIntro(tutorial).MainCoroutine());
	}
	
	private IEnumerator MainCoroutine() {
		
		// Get the TutorialWorldNPCResources singleton that holds references to objects
		// for Lou we will need to reference.
		TutorialWorldNPCResources resources = TutorialWorldNPCResources.Load();
		
		// Initial wait for stability.
		yield return new WaitForSeconds(1f);
		
		WorldContext ctx = new WorldContext();
		
		// Disallow interaction with the world while this
		// cutscene is playing.
		BlockUserInput(ctx);
		
		// Get the island state for the main island.
		IslandState mainIslandState = TutorialWorldData.instance.mainIslandState;
		BarrenIslandTooltip barrenTooltip = mainIslandState.GetBarrenTooltip();
		// Lets the barren tooltip show during the tutorial; it is switched back off at the end, so
		// an early exit would leave it on.
		barrenTooltip.showInTutorial = true;
		
		// Captain's dialogue, just before Lou shows.
		yield return tut.Message("Captain", "TUT_MAININTRO_1", true);
		yield return tut.Message("Captain", "TUT_MAININTRO_2", true);
		
		// Hides the Captain's box before Lou appears so the two speakers never show at once.
		tut.tutorialMessage.Hide();
		
		// Show Lou and focus on him.
		GameObject lou = Object.Instantiate(resources.npcLouPrefab) as GameObject;
		yield return CameraFocusPosition(lou.transform.position);
		
		yield return new WaitForSeconds(0.5f);
		
		// Lou tells us to do an action.
		yield return Message("TUT_MAININTRO_3");
		
		// Focus on the main island's barren tooltip anchor.
		Vector3 focusPosition = mainIslandState.barrenTooltipAnchor.position +
			new Vector3(0, 5, 0);
		// The camera aims 5 units above the anchor so the tooltip is in frame.
		yield return CameraFocusPosition(focusPosition);
		
		// Show the hand tooltip.
		GameObject handTooltip = Object.Instantiate(tut.handTooltipPrefab) as GameObject;
		// The hand sits 10 units above the focus point, 15 above the anchor.
		handTooltip.transform.position = focusPosition + new Vector3(0, 10, 0);
		
		// Wait for the UnbarrenController to let us know its finished.
		UnbarrenController.shown = false;
		while(!UnbarrenController.shown) {
			yield return null;
		}
		
		// Destroy the hand tooltip.
		Object.Destroy(handTooltip);
		
		tut.tutorialMessage.Hide();
		
		// Just in case.
		yield return new WaitForSeconds(0.5f);
		
		// Resume user input.
		UnblockUserInput(ctx);
		
		// Runs only after input is unblocked, so the tooltip stays visible until the player has
		// been let go.
		barrenTooltip.showInTutorial = false;
		
	}
	
	// Utility method for readability. Displays the message and waits with
	// the same semantics as tutorialWorld.tut.Message().
	private YieldInstruction Message(string text, bool block = true) {
		return tut.Message("Lou", text, block);
	}
}

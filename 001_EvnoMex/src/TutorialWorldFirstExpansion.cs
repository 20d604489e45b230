using UnityEngine;
using System.Collections;

// The tutorial world after the first tour: Lou and Rose arrive by boat and have the player build
// the bridge and the ticket booth of the Dino island.
public class TutorialWorldFirstExpansion : TutorialWorld {
	
	private TutorialWorldFirstExpansion(Tutorial tutorial) : base(tutorial) {}
	
	// Run this world. Should be called as the target of a StartCoroutine() call.
	public static YieldInstruction Run(Tutorial tutorial) {
		return tutorial.StartCoroutine(new TutorialWorldFirstExpansion(tutorial).MainCoroutine());
	}
	
	private IEnumerator MainCoroutine() {
		
		// From here on a restart of the beginner tutorial runs only this world.
		Tutorial.SetFlag(Tutorial.Flags.FirstTourDone);
		
		// Wait for the way back from the tour, then for stability.
		while (Application.loadedLevelName != "World") {
			yield return null;
		}
		yield return new WaitForSeconds(1f);
		
		WorldContext ctx = new WorldContext();
		BlockUserInput(ctx);
		
		TutorialWorldNPCResources npcs = TutorialWorldNPCResources.Load();
		GameObject boat = Object.Instantiate(TutorialWorldFirstExpansionResources.Load().boatPrefab) as GameObject;
		GameObject lou = Object.Instantiate(npcs.npcLouPrefab) as GameObject;
		GameObject rose = Object.Instantiate(npcs.npcRosePrefab) as GameObject;
		yield return CameraFocusBuilding(ctx.wildsDock);
		yield return tut.Message("Lou", "TUT_FIRSTEXP_1", true);
		yield return tut.Message("Rose", "TUT_FIRSTEXP_2", true);
		
		// Each building is tapped, built and finished before the next.
		yield return CameraFocusBuilding(ctx.wildsBridge);
		yield return tut.Message("Lou", "TUT_FIRSTEXP_3", false);
		yield return StartCoroutine(BuildBuildingCoroutine(ctx, ctx.wildsBridge));
		
		yield return CameraFocusBuilding(ctx.wildsTicketBooth);
		yield return tut.Message("Rose", "TUT_FIRSTEXP_4", false);
		yield return StartCoroutine(BuildBuildingCoroutine(ctx, ctx.wildsTicketBooth));
		tut.tutorialMessage.Hide();
		
		Object.Destroy(boat);
		Object.Destroy(lou);
		Object.Destroy(rose);
		Tutorial.SetFlag(Tutorial.Flags.LouAndRoseDone);
		
		// Resume user input.
		UnblockUserInput(ctx);
	}
}

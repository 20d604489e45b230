using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// The tutorial world that opens the game: the intro cutscene, then the Captain leads the player
// from the Dino exhibit into the first tour.
public class TutorialWorldIntro : TutorialWorld {
	
	private TutorialWorldIntro(Tutorial tutorial) : base(tutorial) {}
	
	// Run this world. Should be called as the target of a StartCoroutine() call.
	public static YieldInstruction Run(Tutorial tutorial) {
		return tutorial.StartCoroutine(new TutorialWorldIntro(tutorial).MainCoroutine());
	}
	
	private IEnumerator MainCoroutine() {
		
		TutorialWorldIntroResources resources = TutorialWorldIntroResources.Load();
		
		// Lets the scene finish starting.
		yield return null;
		WorldContext ctx = new WorldContext();
		BlockUserInput(ctx);
		
		// The intro cutscene removes itself when it has played.
		GameObject intro = Object.Instantiate(resources.introPrefab) as GameObject;
		yield return tut.WaitForObjectDestruction(intro);
		
		// The balloon stays until the player taps the exhibit.
		GameObject balloon = Object.Instantiate(resources.introBalloonPrefab) as GameObject;
		yield return CameraFocusBuilding(ctx.wildsExhibitState);
		yield return Message("TUT_INTRO_1");
		yield return Message("TUT_INTRO_2", false);
		yield return WaitForTapOnBuilding(ctx, ctx.wildsExhibitState);
		Object.Destroy(balloon);
		
		// The tap opens the exhibit's menu; its tour button opens the level selection, which in
		// tutorial mode picks the first level itself.
		LevelSelectionController levelSelection = ctx.dialogModalManager.GetLevelSelectionController();
		levelSelection.EnableTutorialMode();
		while (ctx.contextMenuManager.GetCurrentGameObject() == null) {
			yield return null;
		}
		Button tourButton = ctx.contextMenuManager.GetCurrentGameObject().GetComponent<ExhibitContextMenu>().tourButton;
		AddShimmerToContextButton(tourButton.gameObject);
		yield return tut.WaitForButtonClick(tourButton);
		
		yield return Message("TUT_INTRO_3");
		tut.tutorialMessage.Hide();
		
		// The tour scene takes over from here.
		UnblockUserInput(ctx);
		levelSelection.StartLevel();
	}
	
	// Utility method for readability. Displays the message and waits with
	// the same semantics as tutorialWorld.tut.Message().
	private YieldInstruction Message(string text, bool block = true) {
		return tut.Message("Captain", text, block);
	}
}

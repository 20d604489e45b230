/*
 * Connects an NPC object to its behaviour-tree blackboard, a dialog engine and a speech bubble
 * found among its children. Outside code injects the director, camera controls, dialog engine and
 * modal manager through the setters. SetNPCDirector must run before any mood, tolerance or leave
 * call, because it fetches the blackboard those calls read and write. Every Speak overload ends in
 * the bubble: a dialog category becomes a step from the engine keyed by NPCId, the step yields a
 * line, and the line is shown. Bubble events reach empty virtual hooks for subclasses.
 */
using UnityEngine;
using NodeCanvas.BehaviourTrees;

public class NPCAI : MonoBehaviour, INPCAgent, IExpressions, IDialogModalManagerRequired
{	
	public INPCDirector npcDirector;
	public string NPCId;
	
	protected NodeCanvas.Blackboard blackboard;
	protected IBubbleSpeech bubbleSpeech;
	protected DialogEngine dialogEngine;
	protected IDialogModalManager dialogModalManager;
	protected Dialog currentDialog;
	protected WorldmapControls cameraControllerComponent;
	
	void Start()
	{
		//initialized the bubblespeech AI
		bubbleSpeech = this.gameObject.GetComponentInChildren(typeof(IBubbleSpeech)) as IBubbleSpeech;
		bubbleSpeech.OnBubbleSpeechSelected += new BubbleSpeechSelected(OnBubbleSpeechSelected);
		bubbleSpeech.OnBubbleSpeechEnded +=  new BubbleSpeechEnded(OnBubbleSpeechEnded);
		// The bubble receives whatever controls were set before Start runs; a later
		// SetWorldmapControls call does not reach it.
		bubbleSpeech.SetWorldmapControls(cameraControllerComponent);
	}

	void OnDestroy()
	{
 		if (bubbleSpeech != null) 
		{
			// Removal with a fresh delegate instance works because delegates compare by target and
			// method.
			bubbleSpeech.OnBubbleSpeechSelected -= new BubbleSpeechSelected(OnBubbleSpeechSelected);
			bubbleSpeech.OnBubbleSpeechEnded -=  new BubbleSpeechEnded(OnBubbleSpeechEnded);
		}
	}
	
	#region IDialogModalManagerRequired implementation
	
	public void SetDialogModalManager (IDialogModalManager manager)
	{
		this.dialogModalManager = manager;
	}
	
	#endregion
	
	public void SetNPCDirector(INPCDirector director)
	{
		npcDirector = director;
		// Reads the BehaviourTreeOwner on this same GameObject; without that component this line
		// throws.
		blackboard = this.gameObject.GetComponent<BehaviourTreeOwner>().blackboard;
	}
	
	public void SetWorldmapControls(WorldmapControls cameraController)
	{
		this.cameraControllerComponent = cameraController;
	}
	
	public void SetDialogEngine(DialogEngine engine)
	{
		dialogEngine = engine;
	}
	
	#region INPCAgent implementation
	
	public INPCDirector GetNPCDirector()
	{
		return npcDirector;
	}
	
	public void GoOutOfThisPlace()
	{
		// Only sets the blackboard key "leave"; nothing moves here.
		blackboard.SetDataValue("leave",true);
	}
	
	public float GetMoodLevel()
	{
		return blackboard.GetDataValue<float>("mood");
	}

	public void SetMoodLevel(float mood)
	{
		blackboard.SetDataValue("mood", mood);
	}
	
	public float GetToleranceLevel()
	{
		return blackboard.GetDataValue<float>("tolerance");
	}
	
	public void SetToleranceLevel(float tolerance)
	{
		blackboard.SetDataValue("tolerance", tolerance);
	}

	#endregion
	
	#region IExpressions implementation
	
	public void Speak(DialogCategory dialogCategory, int time)
	{
		// NPCId comes from SetDialogId; a null step shows nothing.
		DialogStep transition = dialogEngine.GetVisitorDialog(NPCId, dialogCategory);
		if (transition != null)
		{
			Speak(transition, time);
		}
	}
	
	public virtual void Speak(DialogStep step, int time)
	{
		// A null or empty line is skipped, so the bubble never opens with no text.
		var text = step.NextLine();
		if (!string.IsNullOrEmpty(text)) {
			Speak (text, time);
		}
	}
	
	
	public void Speak(string text, int time)
	{
		bubbleSpeech.ShowText(text, time);
	}
	
	public void ShowIcon(string icon, int time)
	{
		bubbleSpeech.ShowIcon(icon, time);
	}
	
	public void SetBubbleSpeechVisibility (bool visible)
	{
		bubbleSpeech.SetVisibility(visible);
	}

	public bool IsShowingBubbleSpeech()
	{
		return bubbleSpeech.IsActive();
	}

	#endregion
	
	#region Virtuals

	/// <summary>
	/// Empty on purpose, so subclasses override only the events they need.
	/// </summary>
	protected virtual void OnBubbleSpeechSelected()
	{
	}

	protected virtual void OnBubbleSpeechEnded()
	{
	}
	#endregion

	public void SetDialogId(string id)
	{
		NPCId = id;
	}
}

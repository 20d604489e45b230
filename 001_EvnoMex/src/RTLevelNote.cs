/*
 * Draws a text label at this object's screen position while the tagged player is nearby and the
 * object is in front of the main camera. Settings come from the RTLevelNoteMgr two levels up,
 * reached through the parent group. Update decides visibility and the screen spot each frame, and
 * OnGUI draws from those fields.
 */
using UnityEngine;

public class RTLevelNote : MonoBehaviour
{  
	public string NoteText = string.Empty;
	private Vector2 screenLocation;
	private GameObject playerObject;
	private bool showNote;
	
	private GUIStyle noteStyle;
	
	private float noteWidth = 250f;
	private float noteHeight = 100f;
	private Rect noteRect;
	
	public RTLevelNoteGroup LevelNoteGroup
	{
		get
		{
			return transform.parent.GetComponent<RTLevelNoteGroup>();
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		playerObject = GameObject.FindWithTag(LevelNoteGroup.LevelNoteMgr.PlayerTag);
		noteRect = new Rect();
		
		noteWidth = LevelNoteGroup.LevelNoteMgr.MaxNoteTextWidth;
		noteStyle = LevelNoteGroup.LevelNoteMgr.NoteTextStyle;
	}
	// Update is called once per frame
	void Update () 
	{
		// Returns early when no object with the player tag was found at Start, since playerObject
		// is never looked up again.
		if (playerObject == false) return;
		
		// Calculate the distance from the note to the player...
		float distance = Mathf.Abs(Vector3.Distance(playerObject.transform.position, transform.position));
		
		// Calculate whether the note is in front of the camera or behind it...
		Vector3 lookAtDirection = (transform.position - Camera.main.transform.position).normalized;
		// A positive dot product means the note lies in front of the camera; without this test,
		// points behind the camera would still get screen coordinates.
		float dotProduct = Vector3.Dot(lookAtDirection, Camera.main.transform.forward);
		
		if (distance <= LevelNoteGroup.LevelNoteMgr.NoteDisplayDistance && dotProduct > 0f)
		{
			showNote = true;
		}
		else showNote = false;
		
		if (showNote) 
		{
			Vector3 notePosition = Camera.main.WorldToScreenPoint(transform.position);
			screenLocation.x = notePosition.x;
			screenLocation.y = notePosition.y;
		}
	}
	void OnGUI()
	{
		if (!showNote) return;
		
		noteHeight = noteStyle.CalcHeight(new GUIContent(NoteText), noteWidth);
		noteRect.x = screenLocation.x - (noteWidth/2);
		// Screen points count y up from the bottom, while GUI rects count down from the top. The
		// label is centred on the point: with a screen height of 1080, a screen y of 300 and a
		// note height of 100, the rect y is 730.
		noteRect.y = Screen.height - (screenLocation.y + noteHeight/2);
		noteRect.width = noteWidth;
		noteRect.height = noteHeight;

		GUI.Label(noteRect, new GUIContent(NoteText), noteStyle);
	}
}

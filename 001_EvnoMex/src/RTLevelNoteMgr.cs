/*
 * Owns the note groups that are its direct children, plus the settings every note reads: text
 * style, display distance, label width and the tag used to find the player. It rebuilds its group
 * list from its children at Start and after creating a group. It shows or hides all groups at
 * once, keeping GroupsVisible in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class RTLevelNoteMgr : MonoBehaviour 
{
	[HideInInspector]
	public Transform LevelNotePrefab;

	public GUIStyle NoteTextStyle;
	
	// Store it privately to only allow exterior read-only references..
	private List<RTLevelNoteGroup> _noteGroups;
	
	// Track the visibility state of all NoteGroups...
	[HideInInspector]
	public bool GroupsVisible = true;
	
	[HideInInspector]
	public float NoteDisplayDistance = 5f;
	[HideInInspector]
	public int MaxNoteTextWidth = 250;
	[HideInInspector]
	public string PlayerTag = "Player";
	
	void Start()
	{
		RebuildNoteGroups();
	}
	
	public List<RTLevelNoteGroup> NoteGroups
	{
		get { return _noteGroups; }
	}
	public void RebuildNoteGroups()
	{
		if (_noteGroups == null)
			_noteGroups = new List<RTLevelNoteGroup>();
		else
			_noteGroups.Clear();
		
		foreach (Transform noteGroupTransform in transform)
		{
			RTLevelNoteGroup currNoteGroup = noteGroupTransform.GetComponent<RTLevelNoteGroup>();
			if (currNoteGroup != null)
			{
				_noteGroups.Add(currNoteGroup);
			}
		}
	}	
	/// <summary>
	/// Reads each group's stored NotesVisible rather than the notes themselves, so a group flag
	/// that has not been refreshed carries through.
	/// </summary>
	public void UpdateVisibilityStatus()
	{
		GroupsVisible = true;
		foreach (RTLevelNoteGroup currNoteGroup in _noteGroups)
		{
			if (!currNoteGroup.NotesVisible)
			{
				GroupsVisible = false;
				break;
			}
		}
	}	
	public GameObject CreateNoteGroup()
	{
		// A new group is named RTNoteGroup, placed at the world origin and given its own icon
		// material; the list is then rebuilt to include it.
		GameObject noteGroupObj = new GameObject("RTNoteGroup");
		RTLevelNoteGroup noteGroup = noteGroupObj.AddComponent<RTLevelNoteGroup>();
		noteGroupObj.transform.parent = transform;
		noteGroupObj.transform.position = Vector3.zero;      
		noteGroup.BuildNoteMaterial();
		
		RebuildNoteGroups();
		
		return noteGroupObj;
	}
	public void HideNoteGroups()
	{
		foreach (RTLevelNoteGroup currNoteGroup in _noteGroups)
		{
			currNoteGroup.HideLevelNotes();
		}
		GroupsVisible = false;
	}
	public void ShowNoteGroups()
	{
		foreach (RTLevelNoteGroup currNoteGroup in _noteGroups)
		{
			currNoteGroup.ShowLevelNotes();
		}
		GroupsVisible = true;
	}
}

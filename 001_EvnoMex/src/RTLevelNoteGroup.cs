/*
 * Collects the RTLevelNote children of one object, owned by an RTLevelNoteMgr on the parent. It
 * caches the notes in a list rebuilt from its children and shows or hides them together. It keeps
 * one shared material for their icons, and NotesVisible records whether every note is active.
 */
using UnityEngine;
using System.Collections.Generic;

public class RTLevelNoteGroup : MonoBehaviour 
{
    public Texture2D NoteIconTexture;
	[HideInInspector]
	public Material _noteMaterial;
	
	// Store it privately to only allow exterior read-only references..
	private List<RTLevelNote> _notes;
	
	[HideInInspector]
	public bool NotesVisible = true;
	
	public List<RTLevelNote> Notes
	{
		get { return _notes; }
	}
	public int NotesCount
	{
		// The list is null before Start or the first rebuild, hence the zero fallback.
		get { return (_notes == null) ? 0 : _notes.Count; }
	}
	public RTLevelNoteMgr LevelNoteMgr
	{
		get
		{          
			return transform.parent.GetComponent<RTLevelNoteMgr>();
		}
	}
	void Start()
	{
		RebuildNotes();

	}
	
	public void RebuildNotes()
	{
		if (_notes == null)
			_notes = new List<RTLevelNote>();
		else
			_notes.Clear();
		
		// Only direct children are scanned; deeper descendants are not included.
		foreach (Transform levelNoteTransform in transform)
		{
			RTLevelNote currLevelNote = levelNoteTransform.GetComponent<RTLevelNote>();
			if (currLevelNote != null)
			{
				_notes.Add(currLevelNote);
			}
		}
	}
	
	/// <summary>
	/// Sets NotesVisible to false when any listed note is inactive in the hierarchy, and to true
	/// otherwise, including for an empty list.
	/// </summary>
	public void UpdateVisibilityStatus()
	{
		NotesVisible = true;
		foreach (RTLevelNote currNote in _notes)
		{
			if (!currNote.transform.gameObject.activeInHierarchy)
			{
				NotesVisible = false;
				break;
			}
		}
	}
	
	public GameObject SetupLevelNote(GameObject LevelNote)
	{
		RTLevelNoteMgr mgr = transform.parent.GetComponent<RTLevelNoteMgr>();
		if (mgr == null)
		{
			Debug.LogError("Error Creating Level Note :: Level Note Mgr note found in parent GameObject of this group.");
			return null;
		}
		if (LevelNote)
		{
			LevelNote.transform.parent = transform;
			// Places the note at the world origin, not at the group's position.
			LevelNote.transform.position = Vector3.zero;
			LevelNote.name = "LevelNote";
			Renderer rendererTemp = LevelNote.GetComponentInChildren<Renderer>();
			// Uses the first renderer found in the note or its children, so a note needs one;
			// _noteMaterial must already be built, for example by BuildNoteMaterial.
			rendererTemp.sharedMaterial = _noteMaterial;
            RebuildNotes();
		}
		return LevelNote;
	}
	public void UpdateNoteMaterial()
	{
        _noteMaterial.mainTexture = NoteIconTexture;	
	}
	
	public void HideLevelNotes()
	{
		foreach (RTLevelNote currLevelNote in _notes)
		{
			currLevelNote.transform.gameObject.SetActive(false);
		}
		NotesVisible = false;
	}
	public void ShowLevelNotes()
	{
		foreach (RTLevelNote currLevelNote in _notes)
		{
			currLevelNote.transform.gameObject.SetActive(true);
		}
		NotesVisible = true;
	}
	public void BuildNoteMaterial()
	{
		_noteMaterial = new Material(Shader.Find("Unlit/Transparent Cutout"));
	}
}

/*
 * Snaps a horizontal ScrollRect so that one content child is centred, and tracks that child as the
 * selected item. When no drag is active and scrolling slows below 50 units per second, LateUpdate
 * picks the nearest child. CenterOnItemIndex then eases horizontalNormalizedPosition toward it
 * with the ScrollRect disabled, and re-enables it on arrival. Child i maps to position
 * i/(count-1), so items are treated as evenly spaced. Selection changes raise OnSelectionChanged
 * with the old and new index and object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent (typeof(ScrollRect))]
public class HorizontalScrollViewSnap : MonoBehaviour,IEventSystemHandler,IBeginDragHandler, IEndDragHandler {
	private int _selectedItemIndex;
	private GameObject _selectedItem;
	
	private ScrollRect _scrollRect;
	private float _targetHorizontalNormalizedPosition;
    public float relocateItemSpeed = 10f;
	
	private bool _centerOnItem = false;
	private bool _dragging = false;
	
	public delegate void OnSelectionChangedDelegate(int prevIndex, GameObject prevObject, int newIndex, GameObject newObject);
	
	public event OnSelectionChangedDelegate OnSelectionChanged;
	
	[HideInInspector]
	public int selectedItemIndex {
		get {
			return _selectedItemIndex;	
		} set {
			// With no children the setter does nothing, and index and item stay as they were.
			// Otherwise an index outside 0..count-1 throws.
			if(_scrollRect.content.childCount > 0) {
				if(value < 0 || value >= _scrollRect.content.childCount) {
					throw new System.Exception("Item index is out of range");	
				}
				
				int prevIndex = _selectedItemIndex;
				GameObject prevObj = _selectedItem;
				
				_selectedItemIndex = value;
				_selectedItem = _scrollRect.content.GetChild(_selectedItemIndex).gameObject;
				
				// During an animated centre the position is left to LateUpdate; otherwise it jumps
				// straight there. For example, 5 children and index 3 give 3/4 = 0.75. Max(1, …)
				// avoids dividing by zero with one child.
				if(!_centerOnItem)
					_scrollRect.horizontalNormalizedPosition = (float) _selectedItemIndex / (float)Mathf.Max(1, _scrollRect.content.childCount-1);
				
				if(OnSelectionChanged != null) {
					OnSelectionChanged(prevIndex, prevObj, selectedItemIndex, selectedItem);	
				}
			}
		}
	}
	
	[HideInInspector]
	public GameObject selectedItem {
		get {
			return _selectedItem;	
		}
	}
	
	public void CenterOnItemIndex(int index) {
		// Clamping makes an out-of-range index pick the first or last item instead of throwing in
		// the setter.
		index = Mathf.Clamp(index,0,Mathf.Max(0, _scrollRect.content.transform.childCount - 1));
		_targetHorizontalNormalizedPosition = (float)index/(float)Mathf.Max(1, _scrollRect.content.childCount-1);
		_centerOnItem = true;
		// Disabling the ScrollRect stops its own inertia from moving the content while the lerp
		// runs.
		_scrollRect.enabled = false;
		
		selectedItemIndex = index;
	}
	
	public void OnBeginDrag(PointerEventData data)
	{
		_dragging = true;
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		_dragging = false;	
	}
	
	void Awake() {
		_scrollRect = GetComponent<ScrollRect>();
		_scrollRect.horizontalNormalizedPosition = _targetHorizontalNormalizedPosition;
		
		selectedItemIndex = 0;
	}
	
	int FindClosestItemIndexToCenter() {
		// Rounds position*(count-1) to the nearest index. For example, 0.6 with 5 children gives
		// 2.4+0.5, which floors to 2.
		return Mathf.FloorToInt(_scrollRect.horizontalNormalizedPosition * (_scrollRect.content.childCount-1 )+ 0.5f);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(!_dragging && !_centerOnItem) {
            // A velocity of exactly 0 never triggers a snap, so content already at rest is left
            // where it is.
            if (Mathf.Abs(_scrollRect.velocity.x) > 0 && Mathf.Abs(_scrollRect.velocity.x) < 50)
            {
                CenterOnItemIndex(FindClosestItemIndexToCenter());
            }
		}
		if(_centerOnItem && _targetHorizontalNormalizedPosition != _scrollRect.horizontalNormalizedPosition) {
			// Each frame moves a deltaTime*speed fraction of the remaining gap. Within 0.001 the
			// position is set exactly and scrolling is handed back.
			_scrollRect.horizontalNormalizedPosition = Mathf.Lerp(_scrollRect.horizontalNormalizedPosition, _targetHorizontalNormalizedPosition, Time.deltaTime * relocateItemSpeed);
			
			if(Mathf.Abs(_scrollRect.horizontalNormalizedPosition-_targetHorizontalNormalizedPosition) < 0.001f) {
				_scrollRect.horizontalNormalizedPosition = _targetHorizontalNormalizedPosition;
				_centerOnItem = false;
				_scrollRect.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Walks the content children to find the clicked item's index and centres on it. An item that
	/// is not a child does nothing.
	/// </summary>
	void OnSnapViewItemClicked(GameObject item) {
		int i = -1;
		foreach(Transform child in _scrollRect.content.transform) {
			i++;
			if(child.gameObject == item) {
				CenterOnItemIndex(i);
				break;
			}
		}
	}
}

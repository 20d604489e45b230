/*
 * A list cell that loads a purchase category's thumbnail and reports that category through
 * OnSelected.
 */
using UnityEngine;
using PBConfig;

public class IAPCategoryCell : MonoBehaviour {

	public delegate void Selected(IAPCategoryConfig category);

	public event Selected OnSelected;

	public AsyncRawImage thumbnail;

	private IAPCategoryConfig category;

	void OnEnable () {
	}

	public void Init(IAPCategoryConfig category){
		this.category = category;
		// The image is cleared before loading so a reused cell doesn't show the previous
		// category's picture.
		thumbnail.Clear();
		thumbnail.Load(category.Thumbnail);
	}

	public void Select(){
		if (OnSelected!=null){
			OnSelected(category);
		}
	}
}

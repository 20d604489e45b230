/*
 * Keeps one context menu open at a time. It reuses a pooled instance for each prefab name, or
 * loads and wires a new one. It then hides the menu, asks the camera to focus on the position, and
 * only shows the menu in the focus callback, which also raises OnContextMenuOpened. Interacting
 * with the world map or activating an info bubble closes the current menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContextMenuManager : MonoBehaviour, IContextMenuManager, IDialogModalManagerRequired
{
	public delegate void ContextMenuOpened();
	public static event ContextMenuOpened OnContextMenuOpened;
	
	private IContextMenu currentContext;
	private GameObject currentContextGameObject;
	/// <summary>
	/// Keyed by prefab name. Each entry is created once and kept for the lifetime of the manager.
	/// </summary>
	private Dictionary<string, GameObject> poolContextMenus;
    
    private IDialogModalManager dialogModalManager;

		
	// UNITY CALLBACKS
	
	void Awake()
	{
		poolContextMenus = new Dictionary<string, GameObject>();
		
		WorldmapControls.OnWorldmapInteract += OnWorldmapInteract;
		InfoBubblesController.OnInfoBubbleActivated += CloseContextMenu;
    }
	
	void OnDestroy()
	{
        WorldmapControls.OnWorldmapInteract -= OnWorldmapInteract;
		InfoBubblesController.OnInfoBubbleActivated -= CloseContextMenu;
        poolContextMenus.Clear();
		
		poolContextMenus = null;
		currentContextGameObject = null;
		currentContext = null;
    }
	
	// PUBLIC API

    public void SetDialogModalManager(IDialogModalManager manager)
    {
        dialogModalManager = manager;
    }
	
	public void CloseContextMenu()
	{
		if(currentContext != null)
		{
			currentContext.Close();
		}
	}
	
	public void Show(string prefabName, Vector3 position, BuildingState entity)
	{
		GameObject target = Show(prefabName, position);
		
		ContextMenuController controller = target.GetComponent(typeof(ContextMenuController)) as ContextMenuController;
		
		// The state is handed over right after the pooled menu is prepared. The controller's Show
		// reads it when the camera-focus callback fires, so it has to be in place by then.
		entity.DisableTooltips();
		controller.SetBuildingState(entity);
	}

	public GameObject GetCurrentGameObject()
	{
		// Unity's equality treats a destroyed object as null, so this returns null for a menu that
		// is destroyed or inactive.
		if(currentContextGameObject == null || currentContextGameObject.activeInHierarchy == false)
		{
			return null;
		}
		
		return currentContextGameObject;
	}
    
    // PRIVATE API
    
	private GameObject Show(string prefabName, Vector3 position)
	{
		// The previous menu has to be closed before currentContext is overwritten below. Otherwise
		// it would stay open with no reference left to close it.
		CloseContextMenu();
		
		GameObject target;
		
		if(!poolContextMenus.ContainsKey(prefabName))
		{
			GameObject prefab = (GameObject) Resources.Load(prefabName);
			target = (GameObject) Instantiate(prefab, Vector3.zero, Quaternion.identity);
			
            target.transform.SetParent(this.transform, false);
			
			this.currentContext = target.GetComponent(typeof(IContextMenu)) as IContextMenu;
			
			// Manager references are wired only when a menu is first created. Pooled instances
			// keep the references they already have.
			IContextMenuManagerRequired managerTarget = target.GetComponent(typeof(IContextMenuManagerRequired)) as IContextMenuManagerRequired;
			managerTarget.SetContextMenuManager(this);
            
            IDialogModalManagerRequired dialogManagerTarget = target.GetComponent(typeof(IDialogModalManagerRequired)) as IDialogModalManagerRequired;
            dialogManagerTarget.SetDialogModalManager(dialogModalManager);
			
			poolContextMenus[prefabName] = target;
		}
		else
		{
			target = poolContextMenus[prefabName];
			this.currentContext = target.GetComponent(typeof(IContextMenu)) as IContextMenu;
		}

		// The menu stays inactive until OnCameraFocus calls Show, which activates it.
		target.SetActive(false);
		currentContextGameObject = target;
		
		NotificationCenter.TriggerOnCameraFocus(position, OnCameraFocus, 40f);
		
		return target;
	}
	
	private void OnCameraFocus()
	{
		this.currentContext.Show();
		
		if(OnContextMenuOpened != null)
		{
			OnContextMenuOpened();
		}
	}
	
	private void OnWorldmapInteract()
	{
		this.CloseContextMenu();
	}
}

using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the modal windows. Show raises the static OnWindowShow, from which DialogModalManager
/// learns the top window for the back key. The first Show puts a backdrop behind the window's
/// content; touching it closes the window when dismissing is allowed. A shown window counts itself
/// open in GeneralManager's ModalQueue, so queued dialogs wait, until it stops being shown.
/// </summary>
public class WindowController : MonoBehaviour, IWindow
{
	public static event Action<WindowController> OnWindowShow;

	public bool allowDismiss = true;

	protected IDialogModalManager dialogModalManager;

	private GameObject background;

	// The queue this showing counted itself open in; null while not counted.
	private IModalQueue countedIn;

	public virtual void SetDialogModalManager(IDialogModalManager dialogModalManager)
	{
		this.dialogModalManager = dialogModalManager;
	}

	public void Show()
	{
		if (background == null)
		{
			CreateBackground();
		}
		gameObject.SetActive(true);
		if (countedIn == null && GeneralManager.IsAlive() && GeneralManager.Instance.ModalQueue != null)
		{
			countedIn = GeneralManager.Instance.ModalQueue;
			countedIn.IncreaseOpenWindows();
		}
		// Last sibling draws on top of the other windows.
		transform.SetAsLastSibling();
		OnShow();
		if (OnWindowShow != null)
		{
			OnWindowShow(this);
		}
	}

	public virtual void Close()
	{
		OnClose();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs however the window stops being shown: closed, its parent hidden, or destroyed.
	/// </summary>
	protected virtual void OnDisable()
	{
		if (countedIn != null)
		{
			countedIn.DecreaseOpenWindows();
			countedIn = null;
		}
	}

	public virtual void OnShow()
	{
	}

	public virtual void OnClose()
	{
	}

	protected virtual bool ShouldCloseWhenTouchingOutside()
	{
		return true;
	}

	/// <summary>
	/// True when the back key was handled here; false lets the manager ask about quitting.
	/// </summary>
	public virtual bool OnBackButtonPressed()
	{
		if (allowDismiss)
		{
			Close();
			return true;
		}
		return false;
	}

	/// <summary>
	/// The "ModalBackground_P" backdrop, first child so it draws behind the content and outside
	/// any layout group.
	/// </summary>
	protected virtual void CreateBackground()
	{
		background = Instantiate(Resources.Load<GameObject>("ModalBackground_P")) as GameObject;
		background.AddComponent<LayoutElement>().ignoreLayout = true;
		background.transform.SetParent(transform, false);
		background.transform.SetSiblingIndex(0);
		background.GetComponent<Button>().onClick.AddListener(OnBackgroundTouched);
	}

	private void OnBackgroundTouched()
	{
		if (allowDismiss && ShouldCloseWhenTouchingOutside())
		{
			Close();
		}
	}
}

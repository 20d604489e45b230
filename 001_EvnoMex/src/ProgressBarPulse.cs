/*
 * Starts the progress bar's pulse by enabling the Animator, and ends it by disabling the Animator
 * and restoring the bar's default color.
 */
using UnityEngine;

public class ProgressBarPulse : MonoBehaviour
{
	public LeftSlicedProgressBar progressBar;

	public Color defaultColor;

	private Animator anim;

	private void Start()
	{
		anim = GetComponent<Animator>();
	}

	private void Pulse()
	{
		anim.enabled = true;
	}

	public void EndPulse()
	{
		anim.enabled = false;
		progressBar.ProgressBar.color = defaultColor;
	}

	private void OnDestroy()
	{

	}
}

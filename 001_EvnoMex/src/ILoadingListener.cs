/*
 * Receives loading progress as a float with an optional step label that defaults to empty, then a
 * completion call.
 */
using UnityEngine;

public interface ILoadingListener
{
	void LoadingComplete();

	void UpdateProgress(float progress, string loadingStep = "");
}

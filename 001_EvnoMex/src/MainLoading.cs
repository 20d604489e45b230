/*
 * Drives the loading screen's progress bar and step text during login, then loads the World scene
 * asynchronously. It holds the scene back until the bar is full and then lets it activate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainLoading : MonoBehaviour, ILoadingListener
{
		public Image progressBar;
		public LocalizedText loadingText;
		AsyncOperation asyncLoader;

		private float loginProgress;
		private float dummyProgress;

		public Text deviceIdText;
		public Text versionText;

		void Start ()
		{
				deviceIdText.text = RPCService.GetUID ();
				versionText.text = string.Format ("v{0}({1})", PlatformUtil.GetCFBundleVersion (), PlatformUtil.GetBuildNumber ());
		}

		public void LoadingComplete ()
		{
				// The fill reached during login becomes the base. Scene loading only fills the
				// rest of the bar from here.
				loginProgress = progressBar.fillAmount;
				StartCoroutine (LoadLevel ("World"));
		}

		public void UpdateProgress (float progress, string loadingStep = "")
		{
				progressBar.fillAmount = progress;
				loadingText.SetTextId (loadingStep);
		}

		public void UpdateRelativeProgress (float progress, string loadingStep = "")
		{
				// A reported progress of 0 is replaced by an amount that grows by 0.01 on each
				// such call.
				progress = dummyProgress = progress == 0 ? dummyProgress + 0.01f : progress;
				// The value is added on every call and does not replace the fill. For example,
				// with loginProgress 0.5 and progress 0.2, each call adds 0.1.
				progressBar.fillAmount += ((1f - loginProgress) * progress);
				loadingText.SetTextId (loadingStep);
		}

		IEnumerator LoadLevel (string sceneName)
		{
				Application.backgroundLoadingPriority = ThreadPriority.High;
				asyncLoader = Application.LoadLevelAsync (sceneName);
				// With activation held back, Unity stops the async load at 0.9. That is why the
				// loop below waits for 0.9 and not 1.
				asyncLoader.allowSceneActivation = false;

				while (asyncLoader.progress < 0.9f) {
						UpdateRelativeProgress (asyncLoader.progress, "LOADING_STEP_6");
						yield return null;
				}

				Application.backgroundLoadingPriority = ThreadPriority.Normal;

				UpdateProgress (1f);
				
				LoadingFinished ();
		}

		/// <summary>
		/// Virtual, so a subclass can choose when the loaded scene becomes active.
		/// </summary>
		protected virtual void LoadingFinished ()
		{
				asyncLoader.allowSceneActivation = true;
		}
}

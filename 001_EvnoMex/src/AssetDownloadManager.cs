/*
 * Keeps assets waiting in five priority queues and downloads them with Unity's WWW inside
 * coroutines, running one bundle or file through each download. Bundles and files are added to a
 * queue, and ProcessQueue then takes them off, at most two at a time, checking one priority level
 * per frame. It has a second slot that only serves the HIGHEST queue. DownloadAssetAsync loads the
 * asset through _LoadFromCacheOrDownload, hands the result to the caller's callback and then frees
 * its concurrency slot. Progress is sent to subscribers through the static OnDownloadProgress
 * event.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

public class AssetDownloadManager : MonoBehaviour
{
		/// <summary>
		/// One FIFO list per Priority value. ProcessQueue and ChangeBundlePriority index it from 0
		/// up to (int)Priority.LOWEST, so every enum value must have an entry here.
		/// </summary>
		private Dictionary<Priority, LinkedList<FileInfo>> downloadQueue = new Dictionary<Priority, LinkedList<FileInfo>>{
		{Priority.HIGHEST, new LinkedList<FileInfo>()},
		{Priority.HIGH, new LinkedList<FileInfo>()},
		{Priority.NORMAL, new LinkedList<FileInfo>()},
		{Priority.LOW, new LinkedList<FileInfo>()},
		{Priority.LOWEST, new LinkedList<FileInfo>()}
		};
		
		/// <summary>
		/// Counts downloads started by the general lane of ProcessQueue. DownloadAssetAsync
		/// decrements it when each download finishes, and items marked uncounted never touch it.
		/// </summary>
		private int currentDownloads = 0;
		private int currentHighPriorityDownloads = 0;
		/// <summary>
		/// The general lane allows 2 downloads and the HIGHEST-only lane allows 1, so up to 3
		/// queued downloads can run at once, plus any started through DownloadFile.
		/// </summary>
		private readonly int MAX_CONCURRENT_DOWNLOADS = 2;
		private readonly int MAX_HIGH_PRIORITY_CONCURRENT_DOWNLOADS = 1;
	
		public delegate void DownloadProgress(string filename, int version, float progress);
		/// <summary>
		/// Raised every half second while a download runs, and once more with 1 when it ends.
		/// </summary>
		public static event DownloadProgress OnDownloadProgress;
	
		public delegate void BundleDownloadedComplete(string bundlename, 
			int version,
			AssetBundle bundle);

		public delegate void FileDownloadedComplete (string filename,
			string path);

		public enum Priority
	    {
	        HIGHEST = 0,
	        HIGH,
	        NORMAL,
	        LOW,
	        LOWEST
	    }
		
		// used as key into download queue and 
		// for checking uniqueness in HashSet
		private class FileInfo
		{
			public string filename;
			public int version;
	
			// callback to call after the bundle is downloaded
			public BundleDownloadedComplete bundleCallback;
			public FileDownloadedComplete fileCallback;
			public FileDownloadedComplete urlCallback;
			public bool isBundle;
			public string path;

			public string url;
			public bool isURL;
			/// <summary>
			/// Set by DownloadFile, so the download is neither counted nor uncounted in
			/// currentDownloads.
			/// </summary>
			public bool uncounted;
			
			public FileInfo(string filename, int version, BundleDownloadedComplete callback)
			{
				this.filename = filename;
				this.version = version;
				this.bundleCallback = callback;

				isBundle = true; 
				isURL = false;
			}
	
			public FileInfo(string filename, string path, FileDownloadedComplete callback)
			{
				this.filename = filename;
				this.version = 0;
				this.fileCallback = callback;
				this.isBundle = false;
				this.path = path;

				// A filename with an http or https scheme is fetched straight from that URL and
				// not looked up through RemoteAssetLoader.
				isURL = filename.StartsWith("http://") || filename.StartsWith("https://");

				if (isURL)
				{
					this.url = filename;
					// The URL is replaced by a checksum of itself, which makes a fixed-length name
					// for the cache file. Queue equality therefore compares these checksums.
					this.filename = Amazon.S3.Util.AmazonS3Util.GenerateChecksumForContent(filename, false);
					this.path = string.Format("{0}/{1}",Application.temporaryCachePath, this.filename);
					this.urlCallback = callback;
					// The caller's callback is routed through OnDownloadUrlComplete, so the caller
					// gets back the original URL and not the checksum name.
					this.fileCallback = OnDownloadUrlComplete;
				}
			}
		   
			/// <summary>
			/// Two entries are equal when their filenames match, whatever their version, callback
			/// or kind. ChangeBundlePriority depends on this to find the queued entry.
			/// </summary>
			public override bool Equals(System.Object obj)
			{
		        // If parameter is null return false.
		        if (obj == null)
		        {
		            return false;
		        }
	
		        // If parameter cannot be cast to FileInfo return false.
		        FileInfo p = obj as FileInfo;
		        if (p == null)
		        {
		            return false;
		        }
		 
		        // Return true if the fields match:
		        return (filename.Equals(p.filename));
			}
	
		    public bool Equals(FileInfo other)
		    {
		        // Return true if the fields match:
		        return filename.Equals(other.filename);
		    }
		 
		    public override int GetHashCode()
		    {
		        return filename.GetHashCode(); 
		    }

			private void OnDownloadUrlComplete(string filename, string path)
			{
				urlCallback(url, path);
			}
	    }

		public void SetRemoteAssetLoader(RemoteAssetLoader ral) {
			this.ral = ral;
		}

		private RemoteAssetLoader ral;
		/// <summary>
		/// No duplicate check is made, so the same bundle can sit in the queue more than once and
		/// will be downloaded each time.
		/// </summary>
		public void AddBundleToQueue(string bundlename, 
			int version, 
			BundleDownloadedComplete callback,
			Priority priority = Priority.NORMAL)
		{	
			FileInfo fileInfo = new FileInfo(bundlename, 
				version, 
				callback);
			downloadQueue[priority].AddLast(fileInfo);
		}

		public void AddFileToQueue(string filename,
			string path,
			FileDownloadedComplete callback,
			Priority priority = Priority.NORMAL) {

			FileInfo fileInfo = new FileInfo(filename, path, callback);
			downloadQueue[priority].AddLast(fileInfo);
		}

		/// <summary>
		/// It finds the queued bundle by filename and moves it to the end of the target queue. The
		/// entry that is moved is the new one, so it carries the version and callback passed here.
		/// Nothing happens if the bundle is already in the target queue or is not queued at all.
		/// </summary>
		public void ChangeBundlePriority(string bundlename, 
			int version, 
			BundleDownloadedComplete callback,
			Priority priority = Priority.NORMAL)
		{
			FileInfo fileInfo = new FileInfo(bundlename, 
				version, 
				callback);
			
			bool found = false;
			for (int i = 0; !found && i <= (int)Priority.LOWEST; ++i) 
			{
				LinkedList<FileInfo> queue = downloadQueue[(Priority)i];
				// queue.Remove uses the filename-based Equals, so it removes the first queued
				// entry with this name.
				if (i != (int)priority && queue.Remove(fileInfo)) 
				{
					downloadQueue[priority].AddLast(fileInfo);
					found = true;
				}
			}
		}

		/// <summary>
		/// Starts the download at once and skips the queues and both concurrency limits.
		/// </summary>
		public void DownloadFile(string filename, string path, FileDownloadedComplete callback) {
			FileInfo fileInfo = new FileInfo(filename, path, callback);
			fileInfo.uncounted = true;
			StartCoroutine(DownloadAssetAsync(fileInfo));
		}
	   
	    /// <summary>
	    /// Each call starts its own ProcessQueue loop, and all the loops share the same queues and
	    /// counters.
	    /// </summary>
	    public void StartDowloadProcess() {
			StartCoroutine(ProcessQueue());
		}
	    
		/// <summary>
		/// An endless per-frame scheduler. queueLevel goes down one level per frame while queues
		/// are empty. For example, if only NORMAL has work, the frames check levels 0, 1 and then
		/// 2, and the item starts on the third frame.
		/// </summary>
		IEnumerator ProcessQueue()
		{
			int queueLevel = 0;
			while (true)
			{
				// When both general slots are busy, queueLevel stays where it is until a slot
				// frees up.
				if (currentDownloads < MAX_CONCURRENT_DOWNLOADS && queueLevel <= (int)Priority.LOWEST)
				{
					LinkedList<FileInfo> queue = downloadQueue[(Priority)queueLevel];

					if (queue.Count > 0)
					{
						FileInfo fileInfo = queue.First.Value;
						queue.RemoveFirst();
						
						StartCoroutine(DownloadAssetAsync(fileInfo));
						currentDownloads++;
					    
					    // After starting a download the scan goes back to HIGHEST, so higher
					    // priorities are always checked first.
					    queueLevel = 0;
					}
					else 
					{
						queueLevel++;
					}
				}
				
				// This lane only takes from HIGHEST. Urgent items can start even when both general
				// slots are busy.
				if (currentHighPriorityDownloads < MAX_HIGH_PRIORITY_CONCURRENT_DOWNLOADS)
				{
					LinkedList<FileInfo> queueHigh = downloadQueue[Priority.HIGHEST];

					if (queueHigh.Count > 0)
					{
						FileInfo fileInfo = queueHigh.First.Value;
						queueHigh.RemoveFirst();
						
						StartCoroutine(DownloadAssetAsync(fileInfo, highestPriority:true));
						currentHighPriorityDownloads++;
					}
				}
				
				if (queueLevel > (int)Priority.LOWEST) 
				{
					queueLevel = 0;
				}
				yield return null;
			}
		}
	    
	    IEnumerator DownloadAssetAsync(FileInfo fileInfo, bool highestPriority = false)
	    {
			AssetBundle bundle = null;
			bool error = false;
			// The lambda copies the results into locals so they can be used after the inner
			// coroutine finishes.
			yield return StartCoroutine(_LoadFromCacheOrDownload(delegate(UnityEngine.Object result, bool downloadError) {
				if (fileInfo.isBundle) {
					bundle = result as AssetBundle;
				}
				error = downloadError;
			}, fileInfo));

			// A callback that throws is logged, so the counter below is still decremented and the
			// slot is not leaked.
			try 
			{ 
				if (fileInfo.isBundle) 
				{
					// Bundle callers get no error flag. A failed download shows up as a null
					// bundle.
					fileInfo.bundleCallback(fileInfo.filename, fileInfo.version, bundle);
				}
				else 
				{
					fileInfo.fileCallback(fileInfo.filename, error ? null : fileInfo.path);
				}
			}
			catch (Exception e) 
			{
				Debug.LogError(e);
			}


			// The decrement must match the counter that was incremented when the download started.
			if (highestPriority) 
			{
				currentHighPriorityDownloads--;
			} 
			else if (!fileInfo.uncounted)
			{
				currentDownloads--;
			}
		}
		
		/// <summary>
		/// Always ends by calling callback exactly once. It passes (null, true) if the request
		/// could not be built or the download failed.
		/// </summary>
		IEnumerator _LoadFromCacheOrDownload (Action<UnityEngine.Object, bool> callback, FileInfo fileInfo) 
		{
			WWW download = null;
			UnityEngine.Object result = null;
			bool error = true;
			bool setupError = false;
			try 
			{
				if (fileInfo.isBundle) 
				{
					// Version 0 means the bundle ships in StreamingAssets. Any other version goes
					// through Unity's versioned cache, with the version as the cache key.
					if (fileInfo.version == 0) 
					{	
						string filePath = Path.Combine(Application.streamingAssetsPath, ral.GetBundleNameForPlatform(fileInfo.filename));
						if (!filePath.Contains("://")) 
						{
							filePath = "file://" + filePath;
						}
						download = new WWW(filePath);
					} 
					else
					{
						string url = ral.GetBundleUrl(fileInfo.filename);
						download = WWW.LoadFromCacheOrDownload(url, fileInfo.version);
					}
				} 
				else
				{
					if (fileInfo.isURL) {
						download = new WWW(fileInfo.url);		
					} else {
						string url = RemoteAssetLoader.GetFileUrl(fileInfo.filename);
						download = new WWW(url);
					}
				}
			} 
			catch (Exception e)
			{
				Debug.LogException(e);
				setupError = true;
			}
			
			// After a setup failure download may be null, so polling is skipped completely.
			if (!setupError)
			{
				while (!download.isDone)
				{
					UpdateProgress(fileInfo.filename, fileInfo.version, download.progress);
					yield return new WaitForSeconds(0.5f);
				}
				UpdateProgress(fileInfo.filename, fileInfo.version, 1f);
				
				try
				{
					if (string.IsNullOrEmpty(download.error))
					{
						if (fileInfo.isBundle) 
						{
							result = download.assetBundle;
						}
						else
						{
							// Non-bundle downloads are written to fileInfo.path. A write failure
							// is caught below and reported as an error.
							File.WriteAllBytes(fileInfo.path, download.bytes);
						}
						error = false;
					}
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					// A bundle that was already loaded is unloaded on failure, so no half-used
					// bundle stays in memory.
					if (download.assetBundle != null) 
					{
						download.assetBundle.Unload(true);
					}
					result = null;
					error = true;
				}
			}
			if (download != null)
			{
				download.Dispose();
			}
			callback(result, error);
		}

		/// <summary>
		/// Exceptions thrown by progress subscribers are swallowed, so a bad handler cannot stop
		/// the download coroutine.
		/// </summary>
		void UpdateProgress(string filename, int version, float progress)
		{
			try 
			{
				if (OnDownloadProgress != null)
				{
					OnDownloadProgress(filename, version, progress);
				}
			}
			catch {} // no one cares
		}
}

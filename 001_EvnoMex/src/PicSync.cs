/*
 * Keeps collection pictures in sync between the local pictures directory and an S3 bucket, under a
 * key prefix made from the user's uid. Init stores the uid and collections, creates the S3 client
 * from Cognito credentials and, if the PlayerPrefs feature flag is on, starts a single coroutine.
 * That coroutine goes through every picture: one marked uploaded but missing on disk is
 * downloaded, and one on disk but not uploaded is uploaded. In-flight counters, decremented in the
 * async callbacks, make the coroutine wait until the previous transfer has finished before it
 * handles the next picture. EnableFeature turns the flag on and starts the sync on
 * GeneralManager's instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Amazon;
using Amazon.CognitoIdentity;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using PBGame;
using UnityEngine;

public class PicSync : MonoBehaviour
{
    private static string S3_BUCKET_NAME = "example-pics";
    private static string IDENTITY_POOL_ID = "YOUR_IDENTITY_POOL_ID";

    private static float SYNC_WAIT_TIME = 5f;

    /// <summary>
    /// Walked by GetPictures through collection data, animal collections and slots to gather every
    /// attached picture.
    /// </summary>
    private Dictionary<string, PBCollection> collections;

    private string uid;
    private AmazonS3Client S3Client;

    /// <summary>
    /// Stops a second coroutine from starting; it is never reset, so one instance runs at most one
    /// sync pass.
    /// </summary>
    private bool syncStarted = false;

    /// <summary>
    /// Incremented before each request and decremented in the callback's finally block, so a failed
    /// transfer still frees the coroutine's wait.
    /// </summary>
    private int numUploadingPics = 0;
    private int numDownloadingPics = 0;

    public void Init(string uid, Dictionary<string, PBCollection> collections)
    {
        this.uid = uid;
        this.collections = collections;

        // The client is created even when the feature is off, so a later EnableFeature can sync
        // without calling Init again.
        Login();

        if (IsFeatureEnabled)
        {
            Sync();
        }
    }

    private void Login()
    {
        AWSCredentials awsCredentials = new CognitoAWSCredentials(IDENTITY_POOL_ID, RegionEndpoint.USEast1);
        S3Client = new AmazonS3Client(awsCredentials, RegionEndpoint.USWest2);
    }

    private void Sync()
    {
        if (!syncStarted)
        {
            syncStarted = true;
            StartCoroutine(StartSync());
        }
    }

    private IEnumerator StartSync()
    {
        // First of all, get the pictures existing on the disk
        HashSet<string> filesOnDisk = GetFilesOnDisk();

        // Holds file names only, without directories, to match PBPicture.Filename.
        List<PBPicture> pictures = GetPictures();
        foreach (PBPicture picture in pictures)
        {
            // Example: after an upload starts, numUploadingPics is 1, and this loop yields frame
            // by frame until the callback brings it back to 0.
            while (numDownloadingPics != 0 || numUploadingPics != 0)
            {
                yield return null;
            }

            string path = MinoVo.Util.GetPicturePath(picture.Filename);
            bool uploaded = picture.Uploaded;
            bool onDisk = filesOnDisk.Contains(picture.Filename);
            bool syncing = false;
            // A picture that is both uploaded and on disk, or neither, needs nothing and moves on
            // after one frame.
            if (uploaded && !onDisk)
            {
                Download(picture.Filename, path);
                syncing = true;
            }
            else if (!uploaded && onDisk)
            {
                UploadPicture(picture.Filename, path, picture);
                syncing = true;
            }

            if (syncing)
            {
                // Waits SYNC_WAIT_TIME seconds after starting a transfer, in addition to the
                // counter wait above.
                yield return new WaitForSeconds(SYNC_WAIT_TIME);
            }
            else
            {
                yield return null;
            }
        }
    }

    private HashSet<string> GetFilesOnDisk()
    {
        HashSet<string> filesOnDisk = new HashSet<string>();

        // Only .jpg files directly in the pictures directory are counted; Directory.GetFiles
        // throws if the directory does not exist.
        string[] paths = Directory.GetFiles(MinoVo.Util.GetPicturesDirectory(), "*.jpg");
        foreach (string path in paths)
        {
            filesOnDisk.Add(Path.GetFileName(path));
        }

        return filesOnDisk;
    }

    private List<PBPicture> GetPictures()
    {
        List<PBPicture> pictures = new List<PBPicture>();
        foreach (KeyValuePair<string, PBCollection> iwCollection in collections)
        {
            PBCollection collection = iwCollection.Value;
            // Collections with null CollectionData and animal collections with null Slots are
            // skipped, as are slots with no picture.
            if (collection.CollectionData != null)
            {
                foreach (PBAnimalCollection animalCollection in collection.CollectionData.Values)
                {
                    if (animalCollection.Slots != null)
                    {
                        foreach (PBCollectionSlot slot in animalCollection.Slots.Values)
                        {
                            PBPicture picture = slot.Picture;
                            if (picture != null)
                            {
                                pictures.Add(picture);
                            }
                        }
                    }
                }
            }
        }

        return pictures;
    }

    /// <summary>
    /// Public entry point; it does nothing while the feature flag is off.
    /// </summary>
    public void UploadPicture(PBPicture picture)
    {
        if (!IsFeatureEnabled)
        {
            return;
        }

        // The upload goes ahead only when reachability is ReachableViaLocalAreaNetwork; otherwise
        // the picture stays marked not uploaded.
        bool networkAvailable = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        if (networkAvailable)
        {
            string path = MinoVo.Util.GetPicturePath(picture.Filename);
            UploadPicture(picture.Filename, path, picture);
        }
    }

    private void UploadPicture(string filename, string path, PBPicture picture)
    {
        // Opened with FileShare.Read, and the constructor throws if the file at path is missing.
        FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        PostObjectRequest request = new PostObjectRequest()
        {
            Bucket = S3_BUCKET_NAME,
            Key = string.Format("{0}/{1}", uid, filename),
            InputStream = stream,
            CannedACL = S3CannedACL.Private,
            
        };

        numUploadingPics++;
        S3Client.PostObjectAsync(request, (responseObj) =>
        {
            try
            {
                if (responseObj.Exception == null)
                {
                    // The flag is set only on a response without an exception, so a failed upload
                    // stays marked not uploaded.
                    picture.Uploaded = true;
                }
            }
            finally
            {
                numUploadingPics--;
            }
        });
    }

    private void Download(string filename, string path)
    {
        // Without a local-area connection it returns before touching the counter, though StartSync
        // still waits SYNC_WAIT_TIME because it has already chosen to sync.
        bool networkAvailable = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        if (!networkAvailable)
        {
            return;
        }
        
        // Builds the same uid/filename key as the upload request.
        string key = "" + uid + "/" + filename;
        
        numDownloadingPics++;

        S3Client.GetObjectAsync(S3_BUCKET_NAME, key, (AmazonServiceResult<GetObjectRequest, GetObjectResponse> responseObj) =>
        {
            try
            {
                var response = responseObj.Response;
                // The file is written only when a response stream exists, and File.Create replaces
                // any existing file at path.
                if (response.ResponseStream != null)
                {
                    using (Stream file = File.Create(path))
                    {
                        response.ResponseStream.CopyTo(file);
                    }
                }
            }
            finally
            {
                numDownloadingPics--;
            }
        }, null);
    }

    public static void EnableFeature()
    {
        IsFeatureEnabled = true;
        // Sync starts the coroutine only if it has not started yet, so enabling twice, or after
        // Init already synced, starts nothing new.
        Singleton<GeneralManager>.Instance.PicSync.Sync();
    }

    public static void DisableFeature()
    {
        IsFeatureEnabled = false;
    }

    /// <summary>
    /// Stored as 1 or 0 under one PlayerPrefs key; with no key saved it reads as 0, so the feature
    /// is off until enabled.
    /// </summary>
    private static bool IsFeatureEnabled
    {
        get
        {
            return PlayerPrefs.GetInt("PicSync/IsFeatureEnabled", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("PicSync/IsFeatureEnabled", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}

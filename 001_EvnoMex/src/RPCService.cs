/*
 * Queues named RPC requests into batches and sends each batch as a salted SHA-1 signed form POST
 * to the server's rpc endpoint. It then checks the checksum on each reply and hands every named
 * result to the callback of its request. AddRequest fills the batches, ExecuteRequests or
 * DoAllRequests takes and clears the queue through CreateParameters, and _DoRequests posts the
 * batches one at a time. Sending stops at the first network or checksum failure. Results are
 * dispatched, and the static IsConnected set true, only when every batch succeeds. A session-ended
 * error from the server stops ExecuteRequests from sending again and pauses the game behind a
 * relogin modal.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Facebook.MiniJSON;

public class RPCService : MonoBehaviour, IRPCService {
	/// <summary>
	/// Both salts wrap the JSON text before SHA-1 hashing, for outgoing and incoming checksums
	/// alike, so they must match the server's salts.
	/// </summary>
	private const string PRE_SALT			 	= "PRE_SALT_PLACEHOLDER";
	private const string POST_SALT				= "POST_SALT_PLACEHOLDER";

	private const string RPC_SERVICE 			= "rpc/v1";
	private const string RPC_NAME 				= "rpc";
	
	private const string UDID_KEY 				= "user/udid";
	
	public static String DEV_SERVER 			= "http://dev.quizserver.example/";
	public static String STAGING_SERVER 		= "http://staging.quizserver.example/";
	public static String PROD_SERVER 			= "http://prod.quizserver.example/";

	/// <summary>
	/// Device fields are filled once on the first GeneratePayload call; uid, device_uid, session
	/// and t are overwritten on every call.
	/// </summary>
	private IDictionary<string, string> payload = null;
	
	delegate void RetryConnectionAction();
	
	/// <summary>
	/// Each inner list becomes one HTTP POST. Only the last batch accepts new requests, and names
	/// within a batch stay unique because they become JSON keys.
	/// </summary>
	private List<List<RPCRequest>> requestBatches = new List<List<RPCRequest>>();

	/// <summary>
	/// Always returns PROD_SERVER; DEV_SERVER and STAGING_SERVER are not chosen here.
	/// </summary>
	public static string GetRpcUrl() {
		string server = PROD_SERVER;
		Debug.Log("Connecting to: " + server);
 		return server;
    }

    public static string GetUID() {
        return MultiDevice.GetUserId();
    }
    
    /// <summary>
    /// Set only by handleSessionEndedError. Once it is true, ExecuteRequests does nothing, though
    /// DoAllRequests can still be called directly.
    /// </summary>
    private bool noConnectionStopSending;
    
    public static bool IsConnected = false;
    
    /// <summary>
    /// Example: the last batch is [A,B]. Adding another B without Override opens a new batch [B].
    /// Adding it with Override replaces the old B, giving [A,B'].
    /// </summary>
    public void AddRequest(RPCRequest req) {
    	string name = req.Name;
    	bool addNewBatch = true;
    	// A repeated name in one batch would make Dictionary.Add throw in CreateParameters, so a
    	// duplicate goes to a fresh batch instead.
    	if(requestBatches.Count != 0) {
    		List<RPCRequest> currentBatch = requestBatches[requestBatches.Count - 1];
    		bool alreadyContains = false;
    		RPCRequest request = null;
    		foreach(RPCRequest r in currentBatch) {
    			if(string.Equals(r.Name, name)) {
    				alreadyContains = true;
    				request = r;
    				break;
    			}
    		}
    		if(alreadyContains && req.Override) {
    			currentBatch.Remove(request);
    			alreadyContains = false;
    		}
    		if(!alreadyContains) {
    			currentBatch.Add(req);
    			addNewBatch = false;
    		}
    	}
    	if(addNewBatch) {
    		List<RPCRequest> newBatch = new List<RPCRequest>();
    		newBatch.Add(req);
    		requestBatches.Add(newBatch);
    	}
    }
    
    public void ExecuteRequests() {
    	if(!noConnectionStopSending) {
    		StartCoroutine(DoAllRequests());
    	}
    }
    
    /// <summary>
    /// When nothing is queued, the callback receives false and no request is sent.
    /// </summary>
    public IEnumerator DoAllRequests(Action<bool> callback = null) {
    	Dictionary<List<RPCRequest>, Dictionary<string, object>> parameters = CreateParameters();
    	if(parameters.Count > 0) {
    		yield return StartCoroutine(_DoRequests(callback, parameters));
    	} else if(callback != null) {
    		callback(false);
    	}
    }
    
    /// <summary>
    /// Each batch becomes a name-to-Params map, keyed by the batch list itself so that replies can
    /// be matched back to their requests. A request with a null name is logged and left out of the
    /// map but stays in its batch list.
    /// </summary>
    private Dictionary<List<RPCRequest>, Dictionary<string, object>> CreateParameters() {
    	Dictionary<List<RPCRequest>, Dictionary<string, object>> parameters = new Dictionary<List<RPCRequest>, Dictionary<string, object>>();
    	
    	foreach(List<RPCRequest> currentBatch in requestBatches) {
    		Dictionary<string, object> currentParams = new Dictionary<string, object>();
    		
    		foreach(RPCRequest r in currentBatch) {
				if(r.Name == null) {
					Debug.LogError("Wrong Request Name: " + r.Name + " params: " + r.Params);
					continue;
				}
                currentParams.Add(r.Name, r.Params);
    		}
    	
    		parameters.Add(currentBatch, currentParams);
    	}
    	// From here on the batches live only in the returned dictionary, so requests added during
    	// sending start new batches. _DoRequests does not put a failed batch back.
    	requestBatches.Clear();
    	return parameters;
    }
    
    private IEnumerator _DoRequests(Action<bool> callback, Dictionary<List<RPCRequest>, Dictionary<string, object>> parameters) {
    	// Verified reply data is held until every batch has finished, so no request callback runs
    	// unless the whole send succeeded.
    	List<KeyValuePair<List<RPCRequest>, string>> finishedWWWs = new List<KeyValuePair<List<RPCRequest>, string>>();
    	bool allEndedOk = true;
    	foreach (KeyValuePair<List<RPCRequest>, Dictionary<string, object>> item in parameters) {
			WWWForm form = GenerateWWForm(item.Value);
			// The form headers carry the content type its encoded body needs; WWW takes them as a
			// string dictionary.
			Dictionary<string, string> headers = HashtableToDictionary(form.headers);
			byte[] rawData = form.data;

			WWW www = new WWW(GetRpcUrl() + RPC_SERVICE, rawData, headers);
			// Suspends the coroutine until the POST completes or fails.
			yield return www;
			bool error = !string.IsNullOrEmpty(www.error);
		    bool shouldBreak = error;
		    if(error) {
				Debug.LogError(www.error);
			} else {
				string rpcResponse = null;
				if(ProcessRPCResponse(www.text, out rpcResponse)) {
					KeyValuePair<List<RPCRequest>, string> kv = new KeyValuePair<List<RPCRequest>, string>(item.Key, rpcResponse);
					finishedWWWs.Add(kv);
				} else {
					shouldBreak = true;
				}
			}
			
			www.Dispose();
			// On the first failure, later batches are not sent and replies from earlier successful
			// batches are discarded undelivered.
			if(shouldBreak) {
				allEndedOk = false;
				break;
			} else {
				requestBatches.Remove(item.Key);
			}
		}
		if(allEndedOk) {
			IsConnected = true;
			// Replies are dispatched in the order their batches were sent.
			foreach (KeyValuePair<List<RPCRequest>, string> kv in finishedWWWs) {
				ProcessResponse(kv.Value, kv.Key);
			}
			if(callback != null) {
				try {
					callback(allEndedOk);
				} catch(Exception ex) {
					Debug.LogError(ex);
				}
			}
		} else {
			IsConnected = false;
			if(callback != null) {
				try {
					callback(false);
				} catch(Exception ex) {
					Debug.LogError(ex);
				}
			}
			yield return null;
		}
    }
    
    /// <summary>
    /// Returns the entry's "error" value only when the entry is a JSON object whose error is a
    /// string; otherwise it returns null.
    /// </summary>
    private string GetResponseError(object response) {
    	string error = null;
    	object errorObj;
    	Dictionary<string, object> res = response as Dictionary<string, object>;
        if (res != null && res.TryGetValue("error", out errorObj)) {
            error = errorObj as string;
        }
        return error;
    }
    
    /// <summary>
    /// The reply is a JSON envelope {data, cksum}, where cksum is the SHA-1 of
    /// PRE_SALT+data+POST_SALT. BitConverter gives "AB-01", so hyphens are removed and the text
    /// lowercased to "ab01". The server value is also lowercased, so letter case does not matter.
    /// </summary>
    private bool ProcessRPCResponse(string data, out string response) {
    	Dictionary<string,object> rpcResponse = Json.Deserialize(data) as Dictionary<string,object>;
    	SHA1 sha1Hash = new SHA1CryptoServiceProvider();
		byte[] checksumBytes = Encoding.UTF8.GetBytes(PRE_SALT + rpcResponse["data"] + POST_SALT);
		byte[] checksumHash = sha1Hash.ComputeHash(checksumBytes);
		string hash = BitConverter.ToString(checksumHash);

		string serverChksm = hash.Replace("-", string.Empty).ToLower();
		bool isValid = serverChksm.Equals(((string)rpcResponse["cksum"]).ToLower());
		response = null;
		if(isValid) {
			// data is itself JSON text, which ProcessResponse parses.
			response = (string)rpcResponse["data"];
		} else {
			Debug.LogError("Missmaching checksum: " + serverChksm + " server:" + rpcResponse["cksum"]);
		}
		return isValid;
    }
    
    /// <summary>
    /// Each reply key is a request name and goes to the first request in the batch with that name;
    /// keys with no match are ignored. Any entry with ERR_SESS_END starts the relogin flow instead
    /// of a callback. Other errors still arrive with Success true, with the error left inside
    /// Result.
    /// </summary>
    private void ProcessResponse(string responseText, List<RPCRequest> batch) {
    	Dictionary<string, object> dict = Json.Deserialize(responseText) as Dictionary<string, object>;
		foreach (string key in dict.Keys) {
			object data = dict[key];
			if(GetResponseError(data) == RPCResponse.ERROR_SESSIONENDED) {
				StartCoroutine(handleSessionEndedError());
			} else {
				RPCRequest r = null;
				foreach (RPCRequest req in batch) {
					if(req.Name == key) {
						r = req;
						break;
					}
				}
				if(r != null) {
					// Set before the callback, so the request counts as completed even if the
					// callback throws.
					r.IsCompleted = true;
					if(r.Callback != null) {
						try {		
							r.Callback(new RPCResponse() { Success = true, Result = data, ErrorMessage = string.Empty });
						} catch(Exception ex) {
							Debug.LogError(ex);
						}
					}
				}
			}
		}
    }
    
    /// <summary>
    /// Builds the body JSON {"rpc": name-to-params, "payload": device info} and posts it as the
    /// fields data and cksum. The checksum is the 20-byte SHA-1 of the salted JSON, written as 40
    /// lowercase hex characters to match ProcessRPCResponse.
    /// </summary>
    private WWWForm GenerateWWForm(IDictionary<string, object> parameters) {
    	IDictionary<string, object> dataObj = new Dictionary<string, object>();
		dataObj[RPC_NAME] = parameters;
		dataObj["payload"] = GeneratePayload();
		
		string data = Json.Serialize(dataObj);
		
        SHA1 sha = new SHA1CryptoServiceProvider();
        byte[] bytes = Encoding.UTF8.GetBytes(PRE_SALT + data + POST_SALT);
        byte[] result = sha.ComputeHash(bytes);

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < result.Length; i++) {
            sb.Append(result[i].ToString("x2"));
        }
        string hash = sb.ToString();

		WWWForm form = new WWWForm();
        form.AddField("data", data);
        form.AddField("cksum", hash);
		
		return form;
    }

    /// <summary>
    /// Returns the same cached dictionary instance on each call, with its per-request fields
    /// refreshed.
    /// </summary>
    private IDictionary<string, string> GeneratePayload() {
    	if(payload == null) {
    		payload = new Dictionary<string, string>();
			payload.Add("dmodel", SystemInfo.deviceModel);
			payload.Add("dname", SystemInfo.deviceName);
			payload.Add("sysmem", SystemInfo.systemMemorySize + "");
			payload.Add("gdevice", SystemInfo.graphicsDeviceID + "");
			payload.Add("gname", SystemInfo.graphicsDeviceName);
			payload.Add("gvendor", SystemInfo.graphicsDeviceVendor);
			payload.Add("gvendorid", SystemInfo.graphicsDeviceVendorID + "");
			payload.Add("gdeviceversion", SystemInfo.graphicsDeviceVersion);
			payload.Add("gmem", SystemInfo.graphicsMemorySize + "");
			payload.Add("os", SystemInfo.operatingSystem);
			payload.Add("cpu", SystemInfo.processorCount + "");
			payload.Add("cputype", SystemInfo.processorType);
            payload.Add("platform", PlatformUtil.GetPlatform(null));
            payload.Add("TimeZone", MinoVo.Util.GetTimeZone());
            payload.Add("BundleIdentifier", PlatformUtil.GetCFBundleIdentifier());
            payload.Add("BundleVersion", PlatformUtil.GetCFBundleVersion());
            payload.Add("BundleDisplayName", PlatformUtil.GetCFBundleDisplayName());
            payload.Add("BuildNumber", PlatformUtil.GetBuildNumber());
            payload.Add("language", LanguageHelper.GetISOCodeFromSystemLanguageEx());
		}
		
		payload["uid"] = GetUID();
		payload["device_uid"] = MultiDevice.GetDeviceId();
		// Seconds since the app started, sent as text.
		payload["session"] = Time.realtimeSinceStartup + "";
		payload["t"] = MinoVo.Util.UnixLocalTimestamp() + "";
		return payload;
    }
    
    private void handleConnectionError(RetryConnectionAction callback) {
		// The handler ignores which button was pressed and always runs the retry callback.
		GenericModalController.CreateTemporary("Connection lost",
		                                       "You have lost connection with the \nserver. Check your internet \nconnection and try again.", (buttonPressed) => {
					callback();
		}, "Try Again", null, false);
    }
    
    private IEnumerator handleSessionEndedError() {
    	noConnectionStopSending = true;
    	// Waits until level loading ends, checking every second frame, so the modal is not shown
    	// during a load.
    	while(Application.isLoadingLevel || LevelLoader.IsLoading) {
    		yield return null;
    		yield return null;
    	}
    	// A time scale of 0 freezes time-scaled gameplay until the button sets it back to 1 and
    	// restarts.
    	Time.timeScale = 0f;
		GenericModalController.CreateTemporary("RELOGINMODAL_TITLE",
		                                       "RELOGINMODAL_DESC", (buttonPressed) => {
					Time.timeScale = 1f;
					GeneralManager.Restart();
		}, "RELOGINMODAL_BUTTON", null, false);
    }
    
    /// <summary>
    /// The casts throw InvalidCastException if any key or value is not a string.
    /// </summary>
    public static Dictionary<string, string> HashtableToDictionary(Hashtable table) {
    	Dictionary<string, string> dict = new Dictionary<string, string>();
    	foreach(DictionaryEntry entry in table) {
    		dict.Add((string)entry.Key, (string)entry.Value);
    	}
    	return dict;
    }

    public void IsConnectedToInternet(UnityAction<bool> callback) {
        StartCoroutine(_IsConnectedToInternet(callback));
    }
    
    /// <summary>
    /// Any reply without a WWW error counts as connected. The result also updates the static
    /// IsConnected flag shared with _DoRequests.
    /// </summary>
    private IEnumerator _IsConnectedToInternet(UnityAction<bool> callback) {
        WWW www = new WWW(GetRpcUrl());
        yield return www;
        bool connected = string.IsNullOrEmpty(www.error);
        Debug.Log(string.Format("CONNECTED: {0} - {1}", connected, www.error));
        IsConnected = connected;
		www.Dispose();
		callback(connected);
    }
}

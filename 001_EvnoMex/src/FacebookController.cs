using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using PBGame;
using Facebook;
using MinoVo;

public class FacebookController : MonoBehaviour, IPlayerManagerRequired, IPlayerRequired, IRPCServiceRequired, ISocialManagerRequired
{
    private IPlayer player;
    private bool isReady = false;

    private IRPCService rpcService;

    private IPlayerManager playerManager;

    #if UNITY_IPHONE || UNITY_ANDROID
    private string FACEBOOK_PERMISSIONS = "public_profile, user_friends";
    #else
    private string FACEBOOK_PERMISSIONS = "public_profile";
    #endif

    public delegate void LoggedIn();
    public event LoggedIn OnLoggedIn;

    public delegate void LoginCanceled();
    public event LoginCanceled OnLoginCanceled;

    public delegate void InvitesSent();
    public event InvitesSent OnInvitesSent;

    public delegate void LoginFailed();
    public event LoginFailed OnLoginFailed;

    private string currentRequestFBId;
    private IDictionary<string, PBFBFriendsData> cacheFriendsData;

    private List<string> currentRecipients;

    public void SetSocialManager(ISocialManager socialManager) {}

    public void SetRPCService(IRPCService rpcService) {
        this.rpcService = rpcService;

    }

    public FacebookController() {}

    public void SetPlayer(IPlayer player) {
        this.player = player;
        cacheFriendsData = player.FBFriendsData;
    }

    public void SetPlayerManager(IPlayerManager playerManager)
    {
        this.playerManager = playerManager;

    }

    private void Awake()
    { 
        // Made on demand by GeneralManager.GetComponent, which hands it no services: it takes them here.
        GeneralManager generalManager = Singleton<GeneralManager>.Instance;
        SetPlayer(generalManager.Player);
        SetPlayerManager(generalManager.PlayerManager);
        SetRPCService(generalManager.GetComponent<RPCService>());
    }

    private void Start()
    {
        isReady = FB.IsInitialized;
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(OnFBInit, OnHideUnity);
        }
    }

    public bool IsLoggedIn()
    {
        return FB.IsLoggedIn;
    }

    public void Login()
    {

        if (!FB.IsLoggedIn)
        {
            StartCoroutine(_Login());
        }
        else if (OnLoggedIn != null)
        {
            OnLoggedIn();
        }
    }

    public void LoginFromCache()
    {
        if (FB.IsLoggedIn)
        {
            StartCoroutine(GetFacebookInfo());
        }
    }

    public void ShowAskFriendshipGiftBox()
    {  
        FB.AppRequest("Send me a friendship box!", title: "Help a Friend", callback: OnAskFriendshipBoxCallback);
    }

    public void AcceptFriendShipRequest(List<InboxItem> itemsToAccept) {
        List<string> requestIDs = new List<string>();
        foreach (InboxItem item in itemsToAccept) {
            if (item.Data.ContainsKey("request_ids")) {
                requestIDs.AddRange((List<string>) item.Data["request_ids"]);
            }
            requestIDs.Add(item.Id);
        }
        if (requestIDs.Count > 0) {
            string query = "?ids=" + string.Join(",", requestIDs.ToArray());
            FB.API(query, Facebook.HttpMethod.DELETE);
        }
    }

    private void OnAskFriendshipBoxCallback(FBResult result)
    {

        if (result != null)
        {
            Dictionary<string, object> dict = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
            object temp = 0;
            if (dict.TryGetValue("cancelled", out temp))
            {
                return;
            }
            if (dict.TryGetValue("request", out temp))
            {
                currentRequestFBId = (string) dict["request"];
                IEnumerable<object> recipients = (IEnumerable<object>) dict["to"];
                currentRecipients = new List<string>();
                foreach (string user in recipients) {
                    currentRecipients.Add(user);
                }

                List<string> requestData = new List<string>();
                foreach (string recipient in currentRecipients) {
                    if (!cacheFriendsData.ContainsKey(recipient)) {
                        requestData.Add(recipient);
                    }
                }

                if (requestData.Count > 0) {                    
                    string query = "?ids=" + string.Join(",", requestData.ToArray());
                    query += "&fields=first_name,last_name,picture.redirect(false).type(square).width(100).height(100)";
                    FB.API(query, Facebook.HttpMethod.GET, OnRequestBoxUsersInfoCallback);
                } else {
                    SaveFriendshipBoxRequest(currentRecipients);
                }
            }
        }
    }

    private void OnRequestBoxUsersInfoCallback(FBResult result) {
        Dictionary<string, object> dict = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
        foreach (KeyValuePair<string, object> kv in dict) {
            if (player.FBFriendsData == null) {
                player.FBFriendsData = new Dictionary<string, PBFBFriendsData>();
            }
            if (!player.FBFriendsData.ContainsKey(kv.Key)) {
                Dictionary<string, object> temp = (Dictionary<string, object>) kv.Value;
                PBFBFriendsData friendData = new PBFBFriendsData();
                friendData.Name = (string) temp["first_name"] + " " + (string) temp["last_name"];
                friendData.Thumbnail = GetPictureURL(temp);
                friendData.Id = (string) temp["id"];
                player.FBFriendsData[(string) temp["id"]] = friendData;
            }
        }
        SaveFriendshipBoxRequest(currentRecipients);
    }

    private void SaveFriendshipBoxRequest(List<string> recipients) {
        Dictionary<string, object> param = new Dictionary<string, object>();

        foreach (string recipient in recipients) {
            Dictionary<string, object> temp = new Dictionary<string, object> {
                {"title", string.Empty},
                {"message", string.Empty},
                {"id", recipient},
                {"request_id", currentRequestFBId}
            };

            if (cacheFriendsData.ContainsKey(recipient)) {
                PBFBFriendsData friend = cacheFriendsData[recipient];
                temp["data"] = new Dictionary<string, object> {
                                {"from_id", player.FacebookId},
                                {"from_name", player.FBName},
                                {"to_id", friend.Id},
                                {"to_name", friend.Name}
                            };  
            }
            param[recipient] = temp;
        }

        if (param.Count > 0) {
            rpcService.AddRequest(RPCFactory.AskFriendshipBox(param, null));
            rpcService.ExecuteRequests();
        }
    }

    private void OnFBInit()
    {
        isReady = true;

        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
    }

    private void OnHideUnity(bool isGameShown)
    {
        Time.timeScale = isGameShown ? 1 : 0;
    }

    private void FBLoginCallback(FBResult result)
    {
        if (FB.IsLoggedIn)
        {
            StartCoroutine(GetFacebookInfo());
        }
        else
        {
            if (OnLoginCanceled != null) OnLoginCanceled();
        }
    }

    private IEnumerator _Login()
    {
        while (!isReady)
        {
            yield return null;
        }
        
        #if UNITY_IPHONE || UNITY_ANDROID
        FB.Login(FACEBOOK_PERMISSIONS, FBLoginCallback);
        #endif
    }

    private IEnumerator GetFacebookInfo()
    {
        yield return null;
        string fbQuery = "me?fields=id,first_name,last_name,picture.redirect(false).type(square).width(100).height(100),friends.fields(id,first_name,last_name,picture.redirect(false).type(square).width(100).height(100)),apprequests";
        FB.API(fbQuery, Facebook.HttpMethod.GET, FBUserInfoCallback);
    }

    private void FBUserInfoCallback(FBResult result)
    {
        if (!String.IsNullOrEmpty(result.Error)) 
        {
            Debug.LogError("Error getting user info: " + result.Error);

            if(OnLoginFailed != null) OnLoginFailed();
        } else {
            Dictionary<string, object> dict = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;

            object temp = 0;
            if (!dict.TryGetValue("cancelled", out temp))
            {
                ReadFriendsInfo(dict);
                ReadUserinfo(dict);
                ReadApprequests(dict);

                playerManager.Save(false);
            }

            //LoginOK
            if(OnLoggedIn != null) OnLoggedIn();
            
        }
    }

    private void ReadApprequests(Dictionary<string, object> resultObject) {
        object temp = 0;
        if (resultObject.TryGetValue("apprequests", out temp))
        {
            List<object> apprequestsObject = (List<object>)((Dictionary<string, object>)temp)["data"];
            List<InboxItem> apprequests = new List<InboxItem>();
            Dictionary<string, InboxItem> cacheRequest = new Dictionary<string, InboxItem>();
            foreach (Dictionary<string, object> item in apprequestsObject)
            {
                Dictionary<string, object> itemData;
                if (item.ContainsKey("data"))
                {
                    itemData = Facebook.MiniJSON.Json.Deserialize((string) item["data"]) as Dictionary<string, object>;
                    
                }
                else
                {
                    itemData = new Dictionary<string, object>();
                }

                    

                Dictionary<string, object> fromDict = (Dictionary<string, object>) item["from"];
                itemData["from"] = fromDict["name"];
                itemData["from_id"] = fromDict["id"];

                if (cacheRequest.ContainsKey((string) itemData["from_id"])) {
                   InboxItem cacheItem = cacheRequest[(string) itemData["from_id"]];
                   if (!cacheItem.Data.ContainsKey("request_ids")) {
                        cacheItem.Data["request_ids"] = new List<string>();
                    }
                    ((List<string>) cacheItem.Data["request_ids"]).Add((string) item["id"]);
                } else {
                    InboxItem it = new InboxItem();
                    it.Data = itemData;
                    it.Type = InboxType.FRIENDSHIP_BOX_REQUEST_RECEIVED;
                    it.Id = (string) item["id"];
                    it.Title = "Help a Friend";
                    it.Message = itemData["from"] + " ask you to send a friendship box";
                    DateTime time = DateTime.Now;
                    if (DateTime.TryParse((string) item["created_time"], out time)) {
                        TimeSpan span = time - new DateTime(1970, 1, 1, 0, 0, 0);
                        it.Timestamp = (int) span.TotalSeconds;
                    } else {
                        it.Timestamp = (int) Util.UnixLocalTimestamp();
                    }
                    apprequests.Add(it);
                    cacheRequest[(string) itemData["from_id"]] = it;
                }
                
            }

            NotificationCenter.TriggerOnInboxItemsUpdated();

            object paging = 0;
            if (((Dictionary<string, object>)temp).TryGetValue("paging", out paging))
            {
                object next = 0;
                if (((Dictionary<string, object>)paging).TryGetValue("next", out next))
                {
                    string url = (string) next;
                    string path = url.Substring(url.IndexOf("apprequests"));
                    FB.API("me/" + path, Facebook.HttpMethod.GET, AppRequestCallback);
                }
            }
        }
    }

    private void AppRequestCallback(FBResult result) {
        if (!String.IsNullOrEmpty(result.Error)) 
        {
            Debug.LogError("Error getting user info: " + result.Error);

        } else {
            Dictionary<string, object> dict = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
            ReadApprequests(new Dictionary<string, object> { { "apprequests", dict } });
        }
    }

    private void ReadFriendsInfo(Dictionary<string, object> resultObject) {
        object temp = 0;
        if (resultObject.TryGetValue("friends", out temp))
        {
            if (player.FBFriendsData == null)
            {
                player.FBFriendsData = new Dictionary<string, PBFBFriendsData>();
            }
            cacheFriendsData = player.FBFriendsData;
            List<object> friendsObject = (List<object>)((Dictionary<string, object>)((temp)))["data"];
            foreach (Dictionary<string, object> item in friendsObject)
            {
                PBFBFriendsData friendData = new PBFBFriendsData();
                friendData.Name = (string) item["first_name"] + " " + (string) item["last_name"];
                friendData.Thumbnail = GetPictureURL(item);
                friendData.Id = (string) item["id"];

                player.FBFriendsData[(string) item["id"]] = friendData;
            }

            object paging = 0;
            if (((Dictionary<string, object>)temp).TryGetValue("paging", out paging))
            {
                object next = 0;
                if (((Dictionary<string, object>)paging).TryGetValue("next", out next))
                {
                    string url = (string) next;
                    string path = url.Substring(url.IndexOf("friends"));
                    FB.API("me/" + path, Facebook.HttpMethod.GET, FriendsCallback);
                }
            }
        }
    }

    private void FriendsCallback(FBResult result)
    {
        if (!String.IsNullOrEmpty(result.Error)) 
        {
            Debug.LogError("Error getting friends info: " + result.Error);
        } else {
            Dictionary<string, object> dict = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
            ReadFriendsInfo(new Dictionary<string, object> { { "friends", dict } });
        }
    }

    private void ReadUserinfo(Dictionary<string, object> resultObject) {
        player.FBThumbnail = GetPictureURL(resultObject);

        player.FacebookId = (string)resultObject["id"];

        player.FBName = (string)resultObject["first_name"] + " " + (string)resultObject["last_name"];
    }

    private string GetPictureURL(Dictionary<string, object> resultObject) {
        bool isSilhouette = false;
        object pic = 0;
        string result = string.Empty;
        if (resultObject.TryGetValue("picture", out pic)) {
            Dictionary<string, object> dataDict = (Dictionary<string, object>) ((Dictionary<string, object>) pic)["data"];
            isSilhouette = (bool) dataDict["is_silhouette"];
            if (!isSilhouette) {
                result = (string) dataDict["url"];
            }
        }
        return result;
    }
}

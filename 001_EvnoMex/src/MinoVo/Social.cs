using UnityEngine;
using System.Collections.Generic;
using System;
using Facebook;
using Facebook.MiniJSON;
using VoxelBusters.NativePlugins;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using PlayFab;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace MinoVo
{
    public static class Social
    {
        public delegate void OnLoginDelegate(User user);
        public static event OnLoginDelegate OnLogin;

        public static User localUser = null;

        public enum LeaderboardType
        {
            Global,
            Friends,
        }
        
        public enum ErrorCode
        {
            Unknown,
            DifferentFacebookAccount = 1,
            InvalidParams = 1000,
            AccountNotFound = 1001,
            AccountBanned = 1002,
            InvalidAppKey = 1004,
            InvalidEmailAddress = 1005,
            EmailAddressNotAvailable = 1006,
            InvalidUserName = 1007,
            InvalidPassword = 1008,
            UserNameNotAvailable = 1009,
            AccountAlreadyLinked = 1011,
            LinkedAccountAlreadyClaimed = 1012,
            InvalidFacebookToken = 1013,
        }

        //Used to handle errors in the social interface
        public class Error
        {
            public readonly ErrorCode code;
            public readonly string description;
            
            public Error(PlayFabError error)
            {                
                code = Enum.IsDefined(typeof(ErrorCode), error.Error.ToString()) ? (ErrorCode)error.Error : (ErrorCode)PlayFabErrorCode.Success;
                description = error.ErrorMessage;
            }
            
            public Error(ErrorCode errorCode, string description)
            {
                this.code = errorCode;
                this.description = description;
            }
            
            //Use this to create errors to hide exceptions from casual-user and not give them useful info for invalidate users
            public Error() 
            {
                this.code = ErrorCode.Unknown;
                this.description = string.Empty;
            }
        }

        //Handles user authentication
        public static class Authorizer
        {
            /// <summary>
            /// Creates a new user account in PlayFab server
            /// </summary>
            /// <param name="username"></param>
            /// <param name="email"></param>
            /// <param name="password"></param>
            /// <param name="onSuccess">Called when the creation of a user happened successfully</param>
            /// <param name="onFailed">Called when the request to create a new user failed</param>
            public static void CreateUser(string username, string email, string password, UnityEngine.Events.UnityAction<User> onSuccess, UnityEngine.Events.UnityAction<Error> onFailed)
            {
                var registerRequest = new RegisterPlayFabUserRequest
                {
                    TitleId = Social.Platform.appKey,
                    Username = username,
                    Email = email,
                    Password = password,
                };
                
                PlayFabClientAPI.RegisterPlayFabUser(registerRequest, (RegisterPlayFabUserResult result) =>
                {
                    Debug.Log("[MinoVo.Social.Authorizer::createUser] user created successuflly\nUser: " + result.Username + "\nPlayFabId: " + result.PlayFabId);
                    
                    UnityEngine.Events.UnityAction<User> onCreationComplete = delegate(User user) 
                    {
                        if(user == null)
                        {
                            if(onFailed != null) onFailed(new Error());
                            return;
                        }

                        Social.localUser = user;
                        
                        if(onSuccess != null) onSuccess(Social.localUser);
                    };

                    User.CreateUser(result.PlayFabId, username, email, null, null, null, null, onCreationComplete);
                },
                delegate (PlayFabError error)
                {
                    Debug.LogError("[MinoVo.Social.Authorizer::createUser] failed to get create account\nError: " + error.ErrorMessage);

                    if(onFailed != null) onFailed(new Error(error));
                });
            }
            
            /// <summary>
            /// Logs player with custom username and password against PlayFab servers.
            /// </summary>
            /// <param name="username"></param>
            /// <param name="password"></param>
            /// <param name="onSuccess">Called when the login action happened successfully</param>
            /// <param name="onFailed">Called when the login action failed</param>
            public static void LoginWithUser(string username, string password, UnityEngine.Events.UnityAction<User> onSuccess, UnityEngine.Events.UnityAction<Error> onFailed)
            {
                var request = new LoginWithPlayFabRequest
                {
                    TitleId = Social.Platform.appKey,
                    Username = username,
                    Password = password,                    
                };

                PlayFabClientAPI.LoginWithPlayFab(request,
                    (LoginResult result) => 
                {
                    Debug.Log("[MinoVo.Social.Authorizer::LoginWithUser] user \"" + username + "\" logged in successfully" + "\nPlayFabId: " + result.PlayFabId + ", Session Ticket: " + (string.IsNullOrEmpty(result.SessionTicket) ? "none" : "present"));

                    User.LoadUserFromPlayFabId(result.PlayFabId, (User user) => 
                    {
                        TryLogin(user, onLoginSuccess: () => 
                        {
                            Social.localUser = user;
                            
                            if(onSuccess != null) onSuccess(Social.localUser);
                        }, 
                        onLoginFailed: (Error error) => 
                        {
                            Debug.LogError("Something went wrong during login for player " + result.PlayFabId + "\nError: " + error.description);
                            
                            if(onFailed != null) onFailed(error);
                        });                        
                    }, 
                    (Error error) => 
                    {
                        Debug.LogError("Something went wrong while loading user from playfab id: " + result.PlayFabId);
                        
                        onFailed(error);
                    });                    
                },
                (PlayFabError error) => 
                {
                    Debug.LogError("[MinoVo.Social.Authorizer::LoginWithUser] login failed\nError: " + error.ErrorMessage);

                    if(onFailed != null) onFailed(new Error(error));
                });
            }
            /// <summary>
            /// Logs player with Facebook account against PlayFab servers.
            /// </summary>
            /// <param name="onSuccess">Called when the login action happened successfully</param>
            /// <param name="onFailed">Called when the login action failed</param>
            public static void SoftLoginWithFacebook(UnityEngine.Events.UnityAction<bool> onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                Debug.Log(string.Format("FB login: {0} fbUid:{1} token:{2} user:{3}", 
                                        FB.IsLoggedIn, 
                                        FB.UserId, 
                                        string.IsNullOrEmpty(FB.AccessToken) ? "none" : "present", 
                                        localUser.playFabId));
                
                if(FB.IsLoggedIn && localUser.facebookId.Equals(FB.UserId))
                {
                    var request = new LoginWithFacebookRequest
                    {
                        TitleId = Social.Platform.appKey,
                        AccessToken = FB.AccessToken,
                        CreateAccount = false,
                    };

                    PlayFabClientAPI.LoginWithFacebook(request, 
                        (LoginResult response) =>
                    {                                    
                        Debug.Log("[MinoVo.Social.Authorizer::SoftLoginWithFacebook] facebook user" + FB.UserId + " logged in successfully" + "\nPlayFabId: " + response.PlayFabId + ", Session Ticket: " + (string.IsNullOrEmpty(response.SessionTicket) ? "none" : "present"));
                        if(response.PlayFabId.Equals(localUser))
                        {
                            FB.API("me?fields=id,first_name,last_name,picture.redirect(false).type(square).width(100).height(100)", HttpMethod.GET, (FBResult result) =>
                            {
                            });                            
                        }
                        
                        if(onSuccess != null) onSuccess(true);
                    }, 
                    (PlayFabError error) =>
                    {
                        Debug.LogError("[MinoVo.Social.Authorizer::SoftLoginWithFacebook] failed to login\nError: " + error.ErrorMessage);

                        if(onFailed != null) onFailed(new Error(error));
                    });
                }
            }
            /// <summary>
            /// Logs player with Google account against PlayFab servers.
            /// </summary>
            /// <param name="onSuccess">Called when the login action happened successfully</param>
            /// <param name="onFailed">Called when the login action failed</param>
            public static void SoftLoginWithGoogle(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null) 
            {
                // Instantiate the singleton Instance object
                var platform = PlayGamesPlatform.Instance;

                System.Action login = new System.Action(() => {

                    Debug.Log (string.Format ("GooglePlay login: {0} gplayUid:{1} token:{2} user:{3}", 
                                              platform.IsAuthenticated (), 
                                              platform.GetUserId (), 
                                              string.IsNullOrEmpty(platform.GetAccessToken ()) ? "none" : "present", 
                                              localUser.playFabId));

                    // Get the server auth token from Google Play and pass that to the Playfab function
                    Singleton<GeneralManager>.Instance.GetGoogleAccessToken (delegate(string token) {
                        var request = new LoginWithGoogleAccountRequest()
                        {
                            TitleId = Social.Platform.appKey,
                            AccessToken = token,
                            CreateAccount = false,
                        };

                        PlayFabClientAPI.LoginWithGoogleAccount(request,
                            (LoginResult response) =>
                            {                                
                            Debug.Log ("[MinoVo.Social.Authorizer::SoftLoginWithGoogle] google user" + platform.GetUserId () + " logged in successfully" + "\nPlayFabId: " + response.PlayFabId + ", Session Ticket: " + (string.IsNullOrEmpty(response.SessionTicket) ? "none" : "present"));
                            
                            if(onSuccess != null) onSuccess();
                        }, 
                            (PlayFabError error) =>
                            {
                            Debug.LogError ("[MinoVo.Social.Authorizer::SoftLoginWithFacebook] failed to login\nError: " + error.ErrorMessage);
                            
                            if(onFailed != null) onFailed (new Error (error));
                        });
                    });
                });
                // Activate the Google Play Games platform
                if (!platform.IsAuthenticated ()) {
                    // Perform the login to Google Play Games
                    platform.Authenticate ((bool success) => {
                        if (success) {
                            login.Invoke();
                        } 
                    });                                                            
                } 
                else if (platform.IsAuthenticated () && localUser.googleId.Equals (platform.GetUserId ())) 
                {
                    login.Invoke();
                }
            }
            /// <summary>
            /// Logs player with Facebook account against PlayFab servers.
            /// </summary>
            /// <param name="onSuccess">Called when the login action happened successfully</param>
            /// <param name="onFailed">Called when the login action failed</param>
            /// <param name="createAccount">If a user is not found, this is true.</param>
            public static void LoginWithFacebook(UnityEngine.Events.UnityAction<User> onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null, bool createAccount = false)
            {
                var login = new System.Action(() => 
                {
                    var request = new LoginWithFacebookRequest
                    {
                        TitleId = Social.Platform.appKey,
                        AccessToken = FB.AccessToken,
                        CreateAccount = createAccount,
                    };

                    PlayFabClientAPI.LoginWithFacebook(request, 
                        (LoginResult response) => 
                    {
                        Debug.Log("[MinoVo.Social.Authorizer::LoginWithFacebook] facebook user" + FB.UserId + " logged in successfully" + "\nPlayFabId: " + response.PlayFabId + ", Session Ticket: " + (string.IsNullOrEmpty(response.SessionTicket) ? "none" : "present"));

                        User.LoadUserFromPlayFabId(response.PlayFabId, (User user) => 
                        {
                            TryLogin(user, 
                                onLoginSuccess: () => 
                                {
                                    Social.localUser = user;
                                
                                    if(onSuccess != null) onSuccess(Social.localUser);
                                }, 
                                onLoginFailed: (Error error) =>
                                {
                                    Debug.LogError("Something went wrong during login for player " + response.PlayFabId + "\nError: " + error.description);
                                    
                                    if(onFailed != null) onFailed(error);
                                });
                        },
                        (Error error) =>
                        {
                            Debug.LogError("Something went wrong while loading user from playfab id: " + response.PlayFabId);
                        
                            if(onFailed != null) onFailed(error);
                        });
                    }, 
                        (PlayFabError error) => 
                    {
                        Debug.LogError("[MinoVo.Social.Authorizer::LoginWithFacebook] failed to login\nError: " + error.ErrorMessage);
                        
                        if(onFailed != null) onFailed(new Error(error));
                    });
                });

                FacebookLogin(
                onSuccess: () => {
                    login();
                },
                onFailed: (string error) =>
                {
                    Debug.LogError("[MinoVo.Social.Authorizer::LoginWithFacebook] facebook login failed: " + error);
                    if(onFailed != null)  onFailed(new Error());
                });
            }            

            /// <summary>
            /// Logs player with custom ID against PlayFab servers.
            /// </summary>
            /// <param name="customId">Custom identifier for user</param>
            /// <param name="onSuccess">Called when the login action happened successfully</param>
            /// <param name="onFailed">Called when the login action failed</param>
            /// <param name="createAccount">If a user is not found, this is true.</param>
            public static void LoginWithCustomID(string customId, UnityEngine.Events.UnityAction<User> onSuccess, UnityEngine.Events.UnityAction<Error> onFailed, bool createAccount = false)
            {
                var request = new LoginWithCustomIDRequest
                {
                    TitleId = Social.Platform.appKey,
                    CustomId = customId,
                    CreateAccount = createAccount,
                };

                PlayFabClientAPI.LoginWithCustomID(request,
                    (LoginResult loginResponse) => 
                {
                    User.LoadUserFromPlayFabId(loginResponse.PlayFabId, (User user) => 
                    {
                        Debug.Log("[MinoVo.Social.Authorizer::LoginWithCustomID] user " + customId +  " logged in successfully" + "\nPlayFabId: " + loginResponse.PlayFabId + ", Session Ticket: " + (string.IsNullOrEmpty(loginResponse.SessionTicket) ? "none" : "present"));
                    
                        TryLogin(user, 
                            onLoginSuccess: () => 
                            {
                                Social.localUser = user;
                                
                                if(onSuccess != null) onSuccess(Social.localUser);
                            }, 
                            onLoginFailed: (Error error) =>
                            {
                                Debug.LogError("Something went wrong during login for player " + loginResponse.PlayFabId + "\nError: " + error.description);
                            
                                if(onFailed != null) onFailed(error);
                            });
                    },
                    (Error error) =>
                    {
                        Debug.LogError("Something went wrong while loading user from playfab id: " + loginResponse.PlayFabId);
                        
                        onFailed(error);
                    });                    
                },
                (PlayFabError error) => 
                {
                    Debug.LogError("[MinoVo.Social.Authorizer::LoginWithCustomID] failed to login\nError: " + error.ErrorMessage);

                    if(onFailed != null) onFailed(new Error(error));
                });
            }
            /// <summary>
            /// Logs player with Game Center account against PlayFab servers.
            /// </summary>
            /// <param name="onSuccess">Called when the login action happened successfully</param>
            /// <param name="onFailed">Called when the login action failed</param>
            /// <param name="createAccount">If a user is not found, this is true.</param>
            public static void LoginWithGameCenter(UnityEngine.Events.UnityAction<User> onSuccess, UnityEngine.Events.UnityAction<Error> onFailed, bool createAccount = false)
            {
                Debug.LogWarning("This method should only be used for iOS devices.");
                if(onFailed != null) onFailed(new Error());
            }
            /// <summary>
            /// Logs player with Google account against PlayFab servers.
            /// </summary>
            /// <param name="onSuccess">Called when the login action happened successfully</param>
            /// <param name="onFailed">Called when the login action failed</param>
            /// <param name="createAccount">If a user is not found, this is true.</param>
            public static void LoginWithGoogle(UnityEngine.Events.UnityAction<User> onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null, bool createAccount = false) 
            {               
                var login = new System.Action(() => {
                    // Get the server auth token from Google Play and pass that to the Playfab function
                    Singleton<GeneralManager>.Instance.GetGoogleAccessToken ( delegate (string token) {
                        var request = new LoginWithGoogleAccountRequest
                        {
                            TitleId = Social.Platform.appKey,
                            AccessToken = token,
                            CreateAccount = createAccount,
                        };
                        PlayFabClientAPI.LoginWithGoogleAccount(request, 
                            (LoginResult loginResponse) => 
                            {
                                User.LoadUserFromPlayFabId(loginResponse.PlayFabId, (User user) => 
                                {
                                    TryLogin(user, 
                                        onLoginSuccess: () => 
                                        {
                                            Social.localUser = user;

                                            if(onSuccess != null) onSuccess(Social.localUser);
                                        }, 
                                        onLoginFailed: (Error error) =>
                                        {
                                            Debug.LogError("Something went wrong during login for player " + loginResponse.PlayFabId + "\nError: " + error.description);
                                            
                                            if(onFailed != null) onFailed(error);
                                        });
                                },
                                (Error error) =>
                                {
                                    Debug.LogError("Something went wrong while loading user from playfab id: " + loginResponse.PlayFabId);
                                    
                                    if(onFailed != null) onFailed(error);
                                });                                
                        },
                            (PlayFabError error) => 
                            {
                                Debug.LogError("[MinoVo.Social.Authorizer::LoginWithGoogle] failed to login\nError: " + error.ErrorMessage);

                                if (onFailed != null) onFailed (new Error (error));
                        });
                    });
                });

                //Activate the Google Play Games platform
                if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated ()) 
                {
                    login();
                } 
                else 
                {
                    // Perform the login to Google Play Games
                    GooglePlayGames.PlayGamesPlatform.Instance.Authenticate((bool success) => {
                        if (success) {
                            login(); 
                        } else {
                            Debug.LogError("GooglePlay failed to authenticate");
                            if(onFailed != null) onFailed (new Error ());
                        }
                    });                                                            
                }
            }

            /// <summary>
            /// Opens up a Facebook Login Dialog.
            /// </summary>
            /// <param name="onSuccess"></param>
            /// <param name="onFailed"></param>
            public static void FacebookLogin(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<string> onFailed = null)
            {
                if(FB.IsLoggedIn == false)
                {
                    FB.Login("public_profile,user_friends,email", (FBResult result)=>
                    {
                        if(string.IsNullOrEmpty(result.Error) && FB.IsLoggedIn)
                        {
                            if(onSuccess != null) onSuccess();
                        }
                        else
                        {
                            Debug.LogError("Failed to link facebook account\nError: " + result.Error);
                            if(onFailed != null)  onFailed(result.Error);
                        }
                    });
                }
                else
                {
                    if(onSuccess != null) onSuccess();
                }   
            }
            
            private static void SetupCloudScript(UnityEngine.Events.UnityAction onSuccess, UnityEngine.Events.UnityAction<Error> onFailed)
            {
                PlayFab.ClientModels.GetCloudScriptUrlRequest cloudScriptRequest = new PlayFab.ClientModels.GetCloudScriptUrlRequest();
                cloudScriptRequest.Version = 1;
                PlayFab.PlayFabClientAPI.GetCloudScriptUrl(cloudScriptRequest, (getCloudScriptUrlResponse) =>
                {
                    if(onSuccess != null) onSuccess();
                }, 
                (playFabError) =>
                {
                    Debug.LogError("CloudScript setup failed\nError: " + playFabError.ErrorMessage);
                    if(onFailed != null)    onFailed(new Error(playFabError));
                });   
            }
            
            private static void TryLogin(User user, UnityEngine.Events.UnityAction onLoginSuccess, UnityEngine.Events.UnityAction<Error> onLoginFailed)
            {
                SetupCloudScript(onSuccess: () => 
                {
                    PlayFab.ClientModels.RunCloudScriptRequest onLoginRequest = new PlayFab.ClientModels.RunCloudScriptRequest
                    {
                        ActionId = "onLogin",
                    };
                    
                    PlayFabClientAPI.RunCloudScript(onLoginRequest, 
                        (RunCloudScriptResult onLoginResponse) =>
                        {
                            Debug.Log(onLoginResponse.ActionLog);
                            
                            if(onLoginSuccess != null) onLoginSuccess();

                            if(OnLogin != null) OnLogin(user);
                        }, 
                        (PlayFabError error) =>
                        {
                            Debug.LogWarning("Failed to call onLogin CloudScript.\nError: " + error.ErrorMessage);

                            if(onLoginFailed != null)	onLoginFailed(new Error(error));
                        });
                }, 
                onFailed: (Error error) => 
                {
                    if(onLoginFailed != null)	onLoginFailed(error);
                });
            }
        }

        //Handles all the inbox functionalities such as gifts and friend requests
        public static class Inbox
        {
            public delegate void NewFriendRequests();
            public static event NewFriendRequests OnNewFriendRequests;

            private const string FRIENDSREQUESTS_KEY = "FriendsRequests";
            private const string FRIENDSREQUESTS_DELIMITER = ",";
            private static bool loggedIn = false;

            static Inbox()
            {
                OnLogin += onUserLogin;
            }

            public static void init()
            {
            }

            #region Actions

            /// <summary>
            /// Sends a gift to a user
            /// </summary>
            /// <param name="toUser">User to send gift to</param>
            /// <param name="gift">Gift asset</param>
            /// <param name="onSuccess">Called when the gift has landed in the user's inbox</param>
            /// <param name="onFailed">Called when the gift failed to be send</param>
            public static void SendGift(User toUser, Inbox.Gift gift, UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                if(toUser == null || gift == null)  throw new Exception("null parameter not accepted");
                
                SendGift(toUser.playFabId, gift, onSuccess, onFailed);
            }
            
            /// <summary>
            /// Sends a gift to a user
            /// </summary>
            /// <param name="toPlayerId">PlayFab ID of player to send request</param>
            /// <param name="gift"></param>
            /// <param name="onSuccess">Called when the gift has landed in the user's inbox</param>
            /// <param name="onFailed">Called when the gift failed to be send</param>
            public static void SendGift(string toPlayerId, Inbox.Gift gift, UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                (gift as Inbox.IInboxItem).fromPlayerId = localUser.playFabId;
                
                var request = new RunCloudScriptRequest
                    {
                        ActionId = "sendGift",
                        Params = new Dictionary<string, object> {
                                        { "toPlayerId", toPlayerId },
                                        { "gift", gift.ToString() },
                                        { "pushServerURL", Social.Platform.pushServerURL },
                                    },                        
                    };

                PlayFabClientAPI.RunCloudScript(request,                                     
                    (RunCloudScriptResult response) => 
                    {
                        if(onSuccess != null) onSuccess();
                    }, 
                    (PlayFabError error) => 
                    {
                        Debug.LogError("Failed to send gift to player " + toPlayerId + "\nError: " + error.ErrorMessage);
                        
                        if(onFailed != null) onFailed(new Error(error));
                    });
            }

            /// <summary>
            /// Sends a friend request to a user
            /// </summary>
            /// <param name="toUser">User to send request to</param>
            /// <param name="message">Request message</param>
            /// <param name="onSuccess">Called when the friend request has landed in the user's inbox</param>
            /// <param name="onFailed">Called when the friend request failed to send</param>
            public static void SendFriendRequest(User toUser, string message, UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                if(toUser == null)  throw new Exception("null parameter not accepted");

                var request = new RunCloudScriptRequest
                    {
                        ActionId = "sendFriendRequest",
                        Params = new Dictionary<string, object> {
                                        { "toPlayerId", toUser.playFabId },
                                        { "message", message },
                                    },
                    };

                PlayFabClientAPI.RunCloudScript(request,                                     
                    (RunCloudScriptResult response) => 
                    {
                        if(onSuccess != null) onSuccess();
                    }, 
                    (PlayFabError error) => 
                    {
                        if(onFailed != null) onFailed(new Error(error));
                    });
            }
            
            /// <summary>
            /// Uses the device operating system to send an SMS containing a link to download the game.
            /// Use the Branch package for this function, Dashboard -> App Links -> SMS
            /// </summary>
            /// <param name="smsBody">Body of the SMS, you can use {0} to put the download url in it - https://help.branch.io/developers-guide/sharing/share-text-via-sms</param>
            /// <param name="onSuccess"></param>
            /// <param name="onFailed"></param>
            public static void SendSMSInvite(string appTitle, string appDescription, string smsBody, UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                Branch.getShortURL(
                    new Dictionary<string, object>() 
                    {
                        { "$og_title", appTitle },
                        { "$og_description", appDescription },
                        { "$og_type", "1" },
                        { "$one_time_use", false },
                        { "fromPlayerId", Social.localUser.playFabId },
                    },
                    "SMS", "invite", "1", new Branch.BranchCallbackWithUrl((string url, string error) => {
                        if(error != null)
                        {
                            Debug.LogError("Branch.getShortURL failed: " + error);
                            if(onFailed != null)
                                onFailed(new Error(ErrorCode.Unknown, error));
                        }
                        else
                        {
                            Debug.Log("Branch.getShortURL url: " + url);
                            smsBody = string.Format("{0} {1}", smsBody, url);
                            bool sendTextMessageAvailable = NPBinding.Sharing.IsMessagingServiceAvailable();
                            #if UNITY_IOS
                            sendTextMessageAvailable &= PlatformUtil.isTelephonyNetworkAvailable();
                            #endif
                            if (sendTextMessageAvailable)
                            {
                                NPBinding.Sharing.SendTextMessage(smsBody, null, onComplete: (eShareResult onSharingComplete) => {
                                    if(onSuccess != null)
                                        onSuccess();
                                });
                            }
                            else
                            {
                                NPBinding.UI.SetPopoverPointAtLastTouchPosition();
                                NPBinding.Sharing.ShareMessage(smsBody, null, onComplete: (eShareResult onSharingComplete) => {
                                    if(onSuccess != null)
                                        onSuccess();
                                }); 
                            }              
                        }
                    }));

            }

            /// <summary>
            /// Gets the inbox items for local user including friend requests and gifts
            /// </summary>
            /// <param name="type">Type of Inbox Item to retrieve</param>
            /// <param name="onSuccess">Called when the inbox items have been loaded</param>
            /// <param name="onFailed">Called when the something failed during loading of the inbox items</param>
            public static void GetInboxItems(Inbox.InboxItem.Type type, UnityEngine.Events.UnityAction<List<Inbox.InboxItem>> onSuccess, UnityEngine.Events.UnityAction<Error> onFailed)
            {
                List<Inbox.InboxItem> inboxItems = new List<Inbox.InboxItem>();

                switch(type)
                {
                    case Inbox.InboxItem.Type.FriendRequest:
                        {
                            var request = new RunCloudScriptRequest
                                {
                                    ActionId = "getFriendRequests",
                                };

                            PlayFabClientAPI.RunCloudScript(request, 
                                (RunCloudScriptResult response) => 
                                {
                                    Dictionary<string, UserDataRecord> friendRequests = PlayFab.Json.JsonConvert.DeserializeObject<Dictionary<string, UserDataRecord>>(response.ResultsEncoded);
                                    if(friendRequests != null)
                                    {
                                        foreach(var friendRequest in friendRequests)
                                        {
                                            var fr = new Inbox.FriendRequest();
                                            (fr as Inbox.IInboxItem).InitFromUserDataRecord(friendRequest.Key, friendRequest.Value);
                                            inboxItems.Add(fr);
                                        }
                                    }
                                    
                                    if(onSuccess != null) onSuccess(inboxItems);
                                }, 
                                (PlayFabError error) => 
                                {
                                    if(onFailed != null) onFailed(new Error(error));
                                });

                            break;
                        }

                    case Inbox.InboxItem.Type.Gift:
                        {
                            var request = new RunCloudScriptRequest
                                {
                                    ActionId = "getGifts",
                                };

                            PlayFabClientAPI.RunCloudScript(request,
                                (RunCloudScriptResult response) => 
                                {
                                    Dictionary<string, UserDataRecord> gifts = PlayFab.Json.JsonConvert.DeserializeObject<Dictionary<string, UserDataRecord>>(response.ResultsEncoded);
                                    if(gifts != null)
                                    {
                                        foreach(var giftData in gifts)
                                        {
                                            var gift = new Inbox.Gift();
                                            (gift as Inbox.IInboxItem).InitFromUserDataRecord(giftData.Key, giftData.Value);
                                            inboxItems.Add(gift);
                                        }

                                        var getGiftsAckRequest = new RunCloudScriptRequest
                                            {
                                                ActionId = "getGiftsAck",
                                            };

                                        PlayFabClientAPI.RunCloudScript(getGiftsAckRequest,
                                            (RunCloudScriptResult giftsAckResponse) => 
                                            {
                                                List<string> keysDeleted = PlayFab.Json.JsonConvert.DeserializeObject<List<string>>(giftsAckResponse.ResultsEncoded);
                                            },
                                            (PlayFabError error) => 
                                            {
                                            });
                                        
                                    }

                                    if(onSuccess != null) onSuccess(inboxItems);
                                }, 
                                (PlayFabError error) => 
                                {
                                    if(onFailed != null) onFailed(new Error(error));
                                });

                            break;
                        }
                }
            }

            public static void CacheFriendRequest(string fromPlayerId)
            {
                string playersList = PlayerPrefs.GetString(FRIENDSREQUESTS_KEY, string.Empty);
                if(!string.IsNullOrEmpty(playersList))
                {
                    playersList = playersList + FRIENDSREQUESTS_DELIMITER + fromPlayerId;
                }
                else
                {
                    playersList = fromPlayerId;
                }
                
                PlayerPrefs.SetString(FRIENDSREQUESTS_KEY, playersList);
                PlayerPrefs.Save();

                SetupFriendRequests();
            }

            /// <summary>
            /// A helper list of friend requests that need to be denied/accepted.
            /// This list is only filled after a deep link was open by a non/existing user.
            /// </summary>
            /// <value>The friend requests.</value>
            private static IEnumerable<string> GetFriendRequests()
            {
                string playersList = PlayerPrefs.GetString(FRIENDSREQUESTS_KEY, string.Empty);

                if(!string.IsNullOrEmpty(playersList))
                {
                    var players = playersList.Split(new char[] { ',' });

                    foreach(var player in players)
                    {
                        yield return player;
                    }
                }
                
                PlayerPrefs.SetString(FRIENDSREQUESTS_KEY, string.Empty);
            }

            private static void onUserLogin(User user)
            {
                loggedIn = true;
                
                var friendsInvitesRequest = new RunCloudScriptRequest
                        {
                            ActionId = "getFriendInvites",
                        };
                PlayFabClientAPI.RunCloudScript(friendsInvitesRequest, 
                            (RunCloudScriptResult friendInvitesResponse) => 
                            {
                                Dictionary<string, UserDataRecord> friendsInvites = PlayFab.Json.JsonConvert.DeserializeObject<Dictionary<string, UserDataRecord>>(friendInvitesResponse.ResultsEncoded);
                                
                                if(friendsInvites != null)
                                {
                                    foreach(var friendInvite in friendsInvites)
                                    {

                                        if(friendInvite.Value.Value == "accepted")
                                        {
                                            var addFriendRequest = new AddFriendRequest
                                            {
                                                FriendPlayFabId = friendInvite.Key,
                                            };
                                            PlayFabClientAPI.AddFriend(addFriendRequest, (AddFriendResult addFriendResult) => 
                                            {
                                                var friendinviteProcessedRequest = new RunCloudScriptRequest
                                                {
                                                    ActionId = "friendInviteProcessed",
                                                    Params = new Dictionary<string, object> {
                                                                    { "fromPlayerId", friendInvite.Key },                                                        
                                                                },
                                                };
                                                PlayFabClientAPI.RunCloudScript(friendinviteProcessedRequest, 
                                                            (RunCloudScriptResult friendinviteProcessedResult) => 
                                                            {
                                                            },
                                                            (PlayFabError error) =>
                                                            {
                                                            
                                                            }
                                                );
                                                

                                            },
                                            (PlayFabError error) => 
                                            {
                                            });

                                            
                                        }
                                    }
                                }
                            },
                            (PlayFabError error) =>
                            {
                                
                            }
                        );
                
                Branch.setIdentity(user.customId);    

                SetupFriendRequests();
            }

            private static void SetupFriendRequests()
            {
                if(loggedIn)
                {
                    
                    UnityEngine.Events.UnityAction processFriendRequests = () => {
                        foreach(var fromPlayerId in GetFriendRequests())
                        {
                            //Handle friend request add after already been added
                            var existingFriend = localUser.friends.Find(user => user.playFabId == fromPlayerId);
                            if(existingFriend == null)
                            {
                                var addFriendRequestDeepLink = new RunCloudScriptRequest
                                    {
                                        ActionId = "addFriendRequest",
                                        Params = new Dictionary<string, object> {
                                                        { "fromPlayerId", fromPlayerId },                                                        
                                                    },
                                    };


                                PlayFabClientAPI.RunCloudScript(addFriendRequestDeepLink, 
                                    (RunCloudScriptResult addFriendRequestResponse) => 
                                    {
                                        if(Social.Inbox.OnNewFriendRequests != null)
                                            Social.Inbox.OnNewFriendRequests();
                                    },
                                    (PlayFabError addFriendError) => 
                                    {
                                        Debug.Log("Failed to add friend request from player " + fromPlayerId + "\nError: " + addFriendError.ErrorMessage);
                                    });
                            }
                        }
                    };

                    if(localUser.friends.Count == 0)
                    {
                        localUser.LoadFriends((success) => {
                            processFriendRequests();
                        });
                    }
                    else
                    {
                        processFriendRequests();
                    }
                }
            }            

            #endregion

            #region Interface

            /// <summary>
            /// Interface for Inbox items
            /// </summary>
            private interface IInboxItem
            {                                
                string fromPlayerId { set; }
                void InitFromUserDataRecord(string key, UserDataRecord data);
            }

            #endregion

            #region Subclasses

            /// <summary>
            /// Base class for Inbox Items
            /// </summary>
            public abstract class InboxItem : IInboxItem
            {
                protected string _fromPlayerId;
                protected string _timestamp;

                public enum Type
                {
					Gift,
					FriendRequest
                }
               
                #region IInboxItem

                string IInboxItem.fromPlayerId { set { _fromPlayerId = value; } }

                void IInboxItem.InitFromUserDataRecord(string key, UserDataRecord data)
                {
                    _timestamp = data.LastUpdated.ToString();
                    _fromPlayerId = key;
                    InitWithData(data.Value);
                }

#endregion

                public string fromPlayerId { get { return _fromPlayerId; } }
                public string timestamp { get { return _timestamp; } }                
                
                public abstract void accept();
                public abstract void reject();

                public virtual Dictionary<string, object> ToDictionary()
                {
                    return new Dictionary<string, object>();
                }
                
                public override string ToString()
                {
                    var dic = this.ToDictionary();
                    return Facebook.MiniJSON.Json.Serialize(dic);
                }

                protected abstract void InitWithData(string data);
            }

            /// <summary>
            /// FriendRequest represents to a friend request sent to this user
            /// </summary>
            public class FriendRequest : InboxItem
            {
                private string _message;

                public string message { get { return _message; } }

                public FriendRequest()
                {
                }

                public override void accept()
                {
                    var request = new RunCloudScriptRequest
                    {
                        ActionId = "acceptFriendRequest",
                        Params = new Dictionary<string, object> {
                                        { "fromPlayerId", _fromPlayerId },
                                    },
                    };

                    PlayFabClientAPI.RunCloudScript(request, 
                        (RunCloudScriptResult response) => 
                        {
                            //Add friend on playfab
                            var addFriendRequest = new AddFriendRequest
                            {
                                FriendPlayFabId = _fromPlayerId,
                            };
                            PlayFabClientAPI.AddFriend(addFriendRequest, (AddFriendResult addFriendResponse) => 
                            {
                                Debug.Log("Friend with id \"" + _fromPlayerId + "\" added successfully");
                            },
                            (PlayFabError error) => 
                            {
                                Debug.LogError("Failed to add friend");
                            });
                        },
                        (PlayFabError error) =>
                        {
                            Debug.LogError(error.ErrorDetails);
                        });
                }

                public override void reject()
                {
                    var request = new RunCloudScriptRequest
                    {
                        ActionId = "rejectFriendRequest",
                        Params = new Dictionary<string, object> {
                                        { "fromPlayerId", _fromPlayerId },
                                    },
                    };

                    PlayFabClientAPI.RunCloudScript(request, 
                        (RunCloudScriptResult response) => 
                        {
                            Debug.Log("Friend request from player \"" + _fromPlayerId + "\" rejected");
                        },
                        (PlayFabError error) =>
                        {
                            Debug.LogError(error.ErrorDetails);
                        });
                }
                
                protected override void InitWithData(string data)
                {
                    _message = data;
                }
            }

            /// <summary>
            /// Gift represents a gift received by this user
            /// </summary>
            public class Gift : InboxItem
            {
                public Dictionary<string, object> data;

                public Gift()
                {
                }

                public static Gift Create(Dictionary<string, object> data)
                {
                    Gift gift = new Gift();
                    gift.InitWithData(data);
                    return gift;
                }

                public string FromName { get; private set; }
                public string FromThumbnail { get; private set; }
                public long SendTimestamp { get; private set; }

                public override Dictionary<string, object> ToDictionary()
                {
                    return data;
                }

                public override void accept()
                {
                }

                public override void reject()
                {
                }
                
                protected override void InitWithData(string data)
                {
                    InitWithData(Facebook.MiniJSON.Json.Deserialize(data) as Dictionary<string, object>);
                }

                protected void InitWithData(Dictionary<string, object> data)
                {
                    this.data = data;
                    this.FromName = this.data["from_name"] as string;
                    this.FromThumbnail = this.data["from_thumbnail"] as string;

                    this.SendTimestamp = Convert.ToInt64(this.data["date"]);
                }
            }
            #endregion
        }

        //Handles leaderboards
        #region Leaderboard       
        public class LeaderboardPlayerStats
        {
            public User user;
            public int position;
            public Dictionary<string,int> stats;
        }
        
        public static class Leaderboard
        {
            public static void GetLeaderboard(LeaderboardType type, 
                                            string leaderboardId,
                                            int startPosition,
                                            int maxResultsCount,
                                            System.Action<List<LeaderboardPlayerStats>> onLeaderboardPlayerStats = null)
            {                
                switch(type)
                {
                    case LeaderboardType.Global:
                        {
                            var request = new GetLeaderboardRequest 
                            {
                                StatisticName = leaderboardId,
                                StartPosition = startPosition,
                                MaxResultsCount = maxResultsCount,
                            };

                            PlayFabClientAPI.GetLeaderboard(request,
                                (GetLeaderboardResult result) =>
                                {
                                    ProcessLeaderboardResponse(result, (List<LeaderboardPlayerStats> stats) =>
                                    {
                                        if(onLeaderboardPlayerStats != null) onLeaderboardPlayerStats(stats);
                                    });                            
                                }, 
                                (PlayFabError error) => 
                                {
                                    Debug.LogError("Failed to get leaderboard with id \"" + leaderboardId + "\"- Error: " + error.ErrorMessage);
                                    if(onLeaderboardPlayerStats != null) onLeaderboardPlayerStats(null);                                
                                });

                            break;
                        }
                        
                    case LeaderboardType.Friends:
                        {
                            var request = new GetFriendLeaderboardRequest()
                            {
                                StatisticName = leaderboardId,
                                StartPosition = startPosition,
                                MaxResultsCount = maxResultsCount,
                                IncludeFacebookFriends = FB.IsLoggedIn && !string.IsNullOrEmpty(localUser.facebookId) ? true : false,
                            };
                            
                            PlayFabClientAPI.GetFriendLeaderboard(request,
                                (GetLeaderboardResult result) =>
                                {                                    
                                    ProcessLeaderboardResponse(result, (List<LeaderboardPlayerStats> stats) =>
                                    {
                                        if(onLeaderboardPlayerStats != null) onLeaderboardPlayerStats(stats);
                                    });                            
                                }, 
                                (PlayFabError error) => 
                                {
                                    Debug.LogError("Failed to get leaderboard with id \"" + leaderboardId + "\"- Error: " + error.ErrorMessage);
                                    if(onLeaderboardPlayerStats != null) onLeaderboardPlayerStats(null);                                 
                                });

                            break;
                        }
                }
                        
            }

            public static void GetLeaderboard(LeaderboardType type, 
                                            string leaderboardId, 
                                            System.Action<List<LeaderboardPlayerStats>> leaderboardStats = null)
            {                                               
                GetLeaderboard(type, leaderboardId, 0, 100, leaderboardStats);
            }                        

            private static void ProcessLeaderboardResponse(GetLeaderboardResult result, System.Action<List<LeaderboardPlayerStats>> onComplete)
            {
                List<LeaderboardPlayerStats> leaderboardPlayersStats = new List<LeaderboardPlayerStats>();
                int numLeaderboardStatsToProcess = result.Leaderboard.Count;
                List<string> leaderboardUserPlayfabIds = new List<string>();
                
                foreach(var leaderboardPlayer in result.Leaderboard)
                {
                    leaderboardUserPlayfabIds.Add(leaderboardPlayer.PlayFabId);
                }

                if(numLeaderboardStatsToProcess == 0)
                {
                    if(onComplete != null) onComplete(leaderboardPlayersStats);
                    return;
                }
                
                var request = new RunCloudScriptRequest
                {
                    ActionId = "getStatsForPlayers",
                    Params = new Dictionary<string, object> {
                                { "playFabIds", leaderboardUserPlayfabIds },
                            },
                };
                
                PlayFabClientAPI.RunCloudScript(request, 
                    (RunCloudScriptResult cloudScriptResult) =>
                    {                        
                        var leaderboardPlayerStatsList = PlayFab.Json.JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, int>>>(cloudScriptResult.ResultsEncoded);
                        
                        foreach(var leaderboardItem in result.Leaderboard)
                        {
                            var leaderboardPlayerStats = new LeaderboardPlayerStats
                            {
                                stats = leaderboardPlayerStatsList[leaderboardItem.PlayFabId],
                                position = leaderboardItem.Position + 1,
                            }; 

                            User.LoadUserFromPlayFabId(leaderboardItem.PlayFabId, 
                            onSuccess: (User user) => 
                            {
                                leaderboardPlayerStats.user = user;

                                --numLeaderboardStatsToProcess;
                                if(numLeaderboardStatsToProcess <= 0 && onComplete != null) onComplete(leaderboardPlayersStats);
                            }, 
                            onFailed: (Error error) => 
                            {
                                leaderboardPlayerStats.user = null;
                                // Listeners read each entry's user, so an entry whose user failed to load is left out.
                                leaderboardPlayersStats.Remove(leaderboardPlayerStats);

                                --numLeaderboardStatsToProcess;
                                if(numLeaderboardStatsToProcess <= 0 && onComplete != null) onComplete(leaderboardPlayersStats);
                            });

                            leaderboardPlayersStats.Add(leaderboardPlayerStats);
                        }
                    },
                    (PlayFabError error) =>
                    {
                        Debug.LogError("Failed to get players stats. Error: " + error.ErrorMessage);
                        if(onComplete != null) onComplete(null);
                    });                
            }
        }
        #endregion

        //Handles initialization of the social services
        public static class Platform
        {
            private static bool _initialized;
            private static string _appKey;
            private static string _secretKey;
            private static string _pushServerURL;

            public static bool initialized { get { return _initialized; } }
            public static string appKey { get { return _appKey; } }
            public static string secretKey { get { return _secretKey; } }
            public static string pushServerURL { get { return _pushServerURL; } set { _pushServerURL = value; } }

            public static void initialize(string playFabAppKey, string playFabSecretKey)
            {
                _appKey = playFabAppKey;
                _secretKey = playFabSecretKey;
                PlayFabSettings.TitleId = playFabAppKey;

                var config = new PlayGamesClientConfiguration.Builder().Build();
                PlayGamesPlatform.InitializeInstance(config);

                FB.Init(() => 
                {
                    _initialized = FB.IsInitialized;
                });

                InitializeBranch();
            }

            private static void InitializeBranch()
            {
                Branch.initSession((Dictionary<string, object> parameters, string branchError) => 
                {
                    if(branchError == null)
                    {
                        object fromPlayerId;
                        if(parameters.ContainsKey("~feature") && parameters["~feature"] as string == "invite" && parameters.TryGetValue("fromPlayerId", out fromPlayerId))
                        {
                            Social.Inbox.CacheFriendRequest(fromPlayerId.ToString());
                        }
                    }
                    else
                    {
                        Debug.Log("Branch Error" + branchError);
                    }
                });
            }
        }

        /// <summary>
        /// Handles a user's social infomration such as Facebook and PlayFab ids
        /// </summary>
        public class User
        {
            private string _customId;
            private string _name;
            private string _email;
            private string _facebookId;
            private string _steamId;
            private string _gameCenterId;
            private string _googleId;
            private bool _loadingFriends = false;
            private List<User> _friends = new List<User>();
            private List<UnityEngine.Events.UnityAction<bool>> _onLoadingFriendsCompletedHandlers = new List<UnityEngine.Events.UnityAction<bool>>();
            private Dictionary<string, int> _stats;

            public User(string playFabId, string name, string email, string facebookId, string gameCenterId, string googleId, string steamId)
            {                
                this._name = name;
                displayName = name;
                this.email = email;
                this.playFabId = playFabId;
                this._facebookId = facebookId;
                this._gameCenterId = gameCenterId;
                this._googleId = googleId;
                this._steamId = steamId;
            }

            private User(string playFabId)
			{
                this.playFabId = playFabId;
			}
            
            public static List<string> avatars = new List<string> { "Social_Avatar_01", "Social_Avatar_02", "Social_Avatar_03", "Social_Avatar_04", "Social_Avatar_05", "Social_Avatar_06"};

            public string name { get { return _name; } }
            public string displayName { get; set; }
            public string email { get { return _email; } set { _email = value; } }
            public readonly string playFabId;
            public string facebookId { get { return _facebookId; } }
            public string steamId { get { return _steamId; } }
            public string gameCenterId { get { return _gameCenterId; } }
            public string googleId { get { return _googleId; } }
            public string customId { get { return _customId; } }
            public string thumbnail { get; set; }
            public List<User> friends { get { return _friends; } }

            public static void CreateUser(string playFabId, 
                                            string name = "", 
                                            string email = "",
                                            string facebookId = null, 
                                            string gameCenterId = null,
                                            string googleId = null,
                                            string steamId = null,
                                            UnityEngine.Events.UnityAction<User> onCreationComplete = null)
            {
                var user = new User(playFabId, name, email, facebookId, gameCenterId, googleId, steamId);
                
                user.UpdateUserFromPlayFabAccount((Error error) => 
                {
                    if(error != null) 
                    {
                        user = null;
                    }
                    
                    if(onCreationComplete != null) onCreationComplete(user);
                });
            }

            public static void LoadUserFromPlayFabId(string playFabId, UnityEngine.Events.UnityAction<User> onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                var user = new User(playFabId);
                
                user.UpdateUserFromPlayFabAccount((Error error) => 
                {
                    if(error == null) 
                    {
                        if(onSuccess != null)   onSuccess(user);
                    }
                    else
                    {
                        user = null;
                        
                        if(onFailed != null)    onFailed(error);
                    }
                });
            }

            public static void LoadUserFromFacebookId(string facebookId, UnityEngine.Events.UnityAction<User> onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {                
                GetPlayFabIDsFromFacebookIDsRequest request = new GetPlayFabIDsFromFacebookIDsRequest()
                {
                    FacebookIDs = new List<string>() { facebookId },
                };
                
                PlayFabClientAPI.GetPlayFabIDsFromFacebookIDs(request, 
                    (GetPlayFabIDsFromFacebookIDsResult response) =>
                    {
                        if(response.Data.Count == 1 && !string.IsNullOrEmpty(response.Data[0].PlayFabId))
                        {
                            LoadUserFromPlayFabId(response.Data[0].PlayFabId, onSuccess, onFailed);
                        }
                        else
                        {
                            if(onFailed != null)    onFailed(new Error(ErrorCode.AccountNotFound, string.Empty));
                        }
                    }, 
                    (PlayFabError error) => 
                    {
                        if(onFailed != null)    onFailed(new Error(error));
                    });
            }
            
            public static void LoadUserFromGameCenterId(string gameCenterId, UnityEngine.Events.UnityAction<User> onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                GetPlayFabIDsFromGameCenterIDsRequest request = new GetPlayFabIDsFromGameCenterIDsRequest()
                {
                    GameCenterIDs = new List<string>() { gameCenterId },
                };
                
                PlayFabClientAPI.GetPlayFabIDsFromGameCenterIDs(request, 
                    (GetPlayFabIDsFromGameCenterIDsResult response) =>
                    {
                        if(response.Data.Count == 1 && !string.IsNullOrEmpty(response.Data[0].PlayFabId))
                        {
                            LoadUserFromPlayFabId(response.Data[0].PlayFabId, onSuccess, onFailed);
                        }
                        else
                        {
                            if(onFailed != null)    onFailed(new Error(ErrorCode.AccountNotFound, string.Empty));
                        }
                    }, 
                    (PlayFabError error) => 
                    {
                        if(onFailed != null)    onFailed(new Error(error));
                    });
            }
                
            public static void LoadUserFromGoogleId(string googleId, UnityEngine.Events.UnityAction<User> onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                GetPlayFabIDsFromGoogleIDsRequest request = new GetPlayFabIDsFromGoogleIDsRequest()
                {
                    GoogleIDs = new List<string>() { googleId },
                };
                
                PlayFabClientAPI.GetPlayFabIDsFromGoogleIDs(request, 
                    (GetPlayFabIDsFromGoogleIDsResult response) =>
                    {
                        if(response.Data.Count == 1 && !string.IsNullOrEmpty(response.Data[0].PlayFabId))
                        {
                            LoadUserFromPlayFabId(response.Data[0].PlayFabId, onSuccess, onFailed);
                        }
                        else
                        {
                            if(onFailed != null)    onFailed(new Error(ErrorCode.AccountNotFound, string.Empty));
                        }
                    }, 
                    (PlayFabError error) => 
                    {
                        if(onFailed != null)    onFailed(new Error(error));
                    });
            }
            
            public void LinkFacebookAccount(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null, bool force = false)
            {
                var linkAccount = new System.Action(() => 
                                {
                                    var request = new LinkFacebookAccountRequest()
                                    {
                                        AccessToken = FB.AccessToken,
                                        ForceLink = force,
                                    };
                                    PlayFabClientAPI.LinkFacebookAccount(request, 
                                        (LinkFacebookAccountResult linkResponse) => 
                                    {
                                        Debug.Log("Facebook account linked successfully");
                                        _facebookId = FB.UserId;
                                        LoadFacebookInfo(() => 
                                        {
                                            if(onSuccess != null) onSuccess();
                                        }, 
                                        (Error error) =>
                                        {
                                            if(onFailed != null)  onFailed(error);
                                        });
                                    }, 
                                        (PlayFabError error) => 
                                    {
                                        Debug.LogError("Failed to link facebook account\nError: " + error.ErrorMessage);
                                        if(onFailed != null) onFailed(new Error(error));
                                    });
                });

                Social.Authorizer.FacebookLogin(onSuccess: () => {
                    linkAccount();
                }, 
                onFailed: (string error) =>
                {
                    Debug.LogError("Failed to link facebook account Error: " + error);
                    if(onFailed != null)  onFailed(new Error());
                });
            }
            
            public void UnlinkFacebookAccount(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                var request = new UnlinkFacebookAccountRequest();
                PlayFabClientAPI.UnlinkFacebookAccount(request, 
                    (UnlinkFacebookAccountResult response) => 
                    {
                        Debug.Log("Facebook account unlinked successfully");                        
                        _facebookId = null;
                        
                        if(onSuccess != null) onSuccess();
                    }, 
                    (PlayFabError error) => 
                    {
                        Debug.LogError("Failed to unlink facebook account\nError: " + error.ErrorMessage);
                        if(onFailed != null) onFailed(new Error(error));
                    });
            }
            
            public void LinkGameCenterAccount(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                Debug.LogWarning("This method should only be used for iOS devices.");
                if(onFailed != null) onFailed(new Error());
            }

            public void UnlinkGameCenterAccount(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                var request = new UnlinkGameCenterAccountRequest();
                PlayFabClientAPI.UnlinkGameCenterAccount(request, 
                    (UnlinkGameCenterAccountResult response) => 
                    {
                        Debug.Log("GameCenter account unlinked successfully");                        
                        _gameCenterId = null;
                        
                        if(onSuccess != null) onSuccess();
                    }, 
                    (PlayFabError error) => 
                    {
                        Debug.LogError("Failed to unlink GameCenter account\nError: " + error.ErrorMessage);
                        if(onFailed != null) onFailed(new Error(error));
                    });
            }

            public void LinkGoogleAccount(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null, bool force = false, bool updateUserWithFacebook = false)
            {
                var linkAccount = new System.Action(() => {

                                    // Get the server auth token from Google Play and pass that to PlayFab function
                                    Singleton<GeneralManager>.Instance.GetGoogleAccessToken ( delegate (string token) {
                            var request = new LinkGoogleAccountRequest()
                            {
                                AccessToken = token,
                            };
                            PlayFabClientAPI.LinkGoogleAccount(request, 
                                (LinkGoogleAccountResult response) => 
                                {
                                    Debug.Log("Google account linked successfully");
                                    _googleId = GooglePlayGames.PlayGamesPlatform.Instance.GetUserId ();
                                    thumbnail = GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl();
                                    _name = GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName();
                                    displayName = name;

                                    if(onSuccess != null) onSuccess();
                                }, 
                                (PlayFabError error) => 
                                {
                                    Debug.LogError("Failed to link Google account\nError: " + error.ErrorMessage);
                                    if(onFailed != null) onFailed(new Error(error));
                                });
                        });
                    });

                if (GooglePlayGames.PlayGamesPlatform.Instance.localUser != null && GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated) {
                    linkAccount();
                } else {
                    // Perform the login to Google Play Games
                    GooglePlayGames.PlayGamesPlatform.Instance.Authenticate((bool success) => {
                        if (success) {
                            linkAccount();
                        } else {
                            Debug.LogError("Failed to link Google account\nError: Authentication failed");
                            if(onFailed != null) onFailed(new Error());
                        }
                    });                                                            
                }
            }
            
            public void UnlinkGoogleAccount(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                var request = new UnlinkGoogleAccountRequest();
                PlayFabClientAPI.UnlinkGoogleAccount(request, 
                    (UnlinkGoogleAccountResult response) => 
                    {
                        
                        GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
                        
                        Debug.Log("Google account unlinked successfully");                        
                        _googleId = null;
                        
                        if(onSuccess != null) onSuccess();
                    }, 
                    (PlayFabError error) => 
                    {
                        Debug.LogError("Failed to unlink Google account\nError: " + error.ErrorMessage);
                        if(onFailed != null) onFailed(new Error(error));
                    });
            }
            
            public void RecoverFacebookLogin(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                Social.Authorizer.FacebookLogin(
                    onSuccess: () => 
                    {
                        if(FB.UserId.Equals(localUser.facebookId))
                        {
                            Social.Authorizer.SoftLoginWithFacebook(
                                onSuccess: (bool success) => 
                                {
                                    if(success)
                                    {
                                        localUser.LoadFacebookInfo(
                                            onSuccess: () => 
                                            {
                                                if(onSuccess != null) onSuccess();
                                            },
                                            onFailed: (Error error) => 
                                            {
                                                if(onFailed != null) onFailed(error);
                                            });
                                    }
                                },
                                onFailed: (Error error) => 
                                {
                                    if(onFailed != null) onFailed(error);
                                });
                        }
                        else
                        {
                            if(onFailed != null) onFailed(new Error(ErrorCode.DifferentFacebookAccount, string.Empty));
                        }
                    },
                    onFailed: (string error) =>                 
                    {
                        if(onFailed != null) onFailed(new Error());
                    });
            }            
            
            public void LoadFacebookInfo(UnityEngine.Events.UnityAction onSuccess = null, UnityEngine.Events.UnityAction<Error> onFailed = null)
            {
                FB.API("me?fields=id,first_name,last_name,picture.redirect(false).type(square).width(100).height(100)", HttpMethod.GET, (FBResult result) =>
                {
                    bool success = string.IsNullOrEmpty(result.Error);
                    
                    if(success)
                    {
                            var responseData = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
                            var dataPayload = (object)0;
                            string imageURL = string.Empty;

                            if(responseData.TryGetValue("picture", out dataPayload))
                            {
                                var picture = (Dictionary<string, object>)(((Dictionary<string, object>)dataPayload)["data"]);
                                imageURL = (string)picture["url"];
                            }

                            if(string.IsNullOrEmpty(thumbnail)) thumbnail = imageURL;
                        
                            if(string.IsNullOrEmpty(_name)) _name = (string)responseData["first_name"] + " " + (string)responseData["last_name"];
                            if(string.IsNullOrEmpty(displayName))   displayName = name;
                            
                            if(onSuccess != null) onSuccess();
                        
                        this.Save();
                    }
                    else
                    {
                        Debug.LogError("Failed to load facebook account info Error: " + result.Error);
                        if(onFailed != null) onFailed(new Error());
                    }
                        
                });
            }
            
            public bool InviteFacebookFriends(string message, string title, UnityEngine.Events.UnityAction<bool, System.Collections.IList> onComplete = null)
            {
                Debug.Log(string.Format("FacebookSDK login:{0} user:{1}", FB.IsLoggedIn, FB.UserId));

                if(FB.IsLoggedIn)
                {
                    FB.AppRequest(
                            message: message,
                            actionType: null,
                            objectId: null,
                            to: null,
                            data: null,
                            title: title,
                            callback: (result) =>
                            {                            
                                bool success = string.IsNullOrEmpty(result.Error);
                                var recipientIds = new List<string>();
                                if(onComplete != null)
                                {
                                    if(success)
                                    {
                                        var responseData = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
                                        var dataPayload = (object)0;
                                        
                                        if(responseData.TryGetValue("to", out dataPayload))
                                        {
                                            var friendsIds = (IEnumerable<object>)dataPayload;
                                            foreach(var id in friendsIds)
                                            {
                                                recipientIds.Add((string)id);
                                            }
                                        }
                                    }
                                    
                                    onComplete(success, recipientIds);
                                }
                            });

                            return true;
                }
                return false;
            }
            
            public void LoadFriends(UnityEngine.Events.UnityAction<bool> onComplete = null)
            {
                var complete = new UnityEngine.Events.UnityAction<bool>((success) => 
                                {
                                    _loadingFriends = false;
                                    
                                    foreach(var handler in _onLoadingFriendsCompletedHandlers)
                                    {
                                        handler(success);
                                    }
                                    _onLoadingFriendsCompletedHandlers.Clear();
                                });
                
                if(onComplete != null)  _onLoadingFriendsCompletedHandlers.Add(onComplete);

                if(_loadingFriends == false)
                {
                    _friends.Clear();

                    var request = new GetFriendsListRequest 
                            {
                                IncludeFacebookFriends = _facebookId != null ? true : false,
                                IncludeSteamFriends = _steamId != null ? true : false,                        
                            };

                    _loadingFriends = true;
                    PlayFabClientAPI.GetFriendsList(request, 
                            (GetFriendsListResult friendsResult) => 
                            {
                        
                            foreach(var friend in friendsResult.Friends)
                            {
                                _friends.Add(new User(friend.FriendPlayFabId));
                            }

                            int friendsLoaded = 0;
                            var friendLoaded = new UnityEngine.Events.UnityAction(() => 
                            {
                                ++friendsLoaded;

                                if(friendsLoaded >= _friends.Count)
                                {
                                    complete(true);
                                }
                            });
                        
                            if(_friends.Count > 0)
                            {
                                foreach(var user in _friends)
                                {
                                    user.UpdateUserFromPlayFabAccount((Error error) => 
                                    {
                                        if(error != null)
                                        {
                                            Debug.LogWarning("Failed to get friend with PlayFabId " + user.playFabId + "\nError: " + error.description);    
                                            
                                            user.UpdateUserFromPlayFabAccount((Error errorRetry) => 
                                            {
                                                if(errorRetry != null)
                                                {
                                                    Debug.LogWarning("Failed to get friend with PlayFabId " + user.playFabId + "\nError: " + errorRetry.description); 
                                                }
                                                friendLoaded();
                                            });
                                        }
                                        else
                                        {
                                            friendLoaded();
                                        }
                                    });
                                }
                            }
                            else
                            {
                                complete(true);
                            }
                        }, 
                        (PlayFabError error) => 
                        {        
                            Debug.LogWarning("Failed to get friends code:" + error.Error  + " msg:" + error.ErrorMessage + " ");
                            complete(false);
                        });
                }
            }

            public void Save()
            {
                var request = new UpdateUserDataRequest
                {
                    Data = new Dictionary<string, string>
                    {
                        {"displayName", displayName},
                        {"thumbnail", thumbnail},
                    },
                    Permission = UserDataPermission.Public,
                };
                
                PlayFabClientAPI.UpdateUserPublisherData(request, (UpdateUserDataResult userDataResponse) => 
                {
                    Debug.Log("Profile for user " + playFabId + " saved successfully");
                },
                (PlayFabError error) => 
                {
                    Debug.LogError("Failed to save profile for user " + playFabId);                    
                });
            }

            public bool IsLinkedWithAnyPlatform()
            {
                return !(string.IsNullOrEmpty(facebookId) &&
                     string.IsNullOrEmpty(gameCenterId) &&
                     string.IsNullOrEmpty(googleId));
            }

            public bool HasSetupProfile()
            {
                return !string.IsNullOrEmpty(displayName) || !string.IsNullOrEmpty(thumbnail);
            }

            public bool DoesNeedFacebookLogin()
            {
                return FB.IsLoggedIn == false && !string.IsNullOrEmpty(facebookId);
            }

            public int GetStatValue(string statId)
            {
                int result = -1;

                if(_stats.TryGetValue(statId, out result))
                {
                    return result;
                }

                return -1;
            }

            public void SetStatValue(string statId, int newValue)
            {
                if(Social.localUser != this)
                {
                    Debug.LogError("Cannot set stats for other user (" + customId + ") than local user" + Social.localUser.customId);
                    return;
                }

                var request = new UpdateUserStatisticsRequest
                {
                    UserStatistics = new Dictionary<string, int>
                    {
                        {statId, newValue}
                    }
                };

                PlayFabClientAPI.UpdateUserStatistics( request,
                    (UpdateUserStatisticsResult result) =>
                    {
                        Debug.Log("Stat \"" + statId + "\" updated with value " + newValue); 
                        _stats[statId] = newValue;
                    }, 
                    (PlayFabError error) =>
                    {
                        Debug.LogWarning("Failed to update stat \"" + statId + "\"");
                    }
                );
            }

            public void LoadStatistics(System.Action<bool> onComplete)
            {
                if(Social.localUser != this)
                {
                    Debug.LogWarning("This method can only be called by local user");
                    return;
                }

                var request = new GetUserStatisticsRequest();
                PlayFabClientAPI.GetUserStatistics(
                    request, 
                    (GetUserStatisticsResult result) =>
                    {
                        _stats = new Dictionary<string, int>(result.UserStatistics);
                        Debug.Log("Stats loaded successfully");

                        if(onComplete != null) onComplete(true);
                    }, 
                    (PlayFabError error) =>
                    {
                        Debug.LogError("Failed to load stats");
                        if(onComplete != null) onComplete(false);
                    }
                );
            }

            //NOTE: At the time of this writing relies on user with PlayFabId already been set
            private void UpdateUserFromPlayFabAccount(UnityEngine.Events.UnityAction<Error> onFinished)
            {
                PlayFab.ClientModels.GetAccountInfoRequest accountInfoRequest = new PlayFab.ClientModels.GetAccountInfoRequest
                {
                    PlayFabId = playFabId,
                };
                
                PlayFabClientAPI.GetAccountInfo(accountInfoRequest, 
                (GetAccountInfoResult infoResult) => 
                {
                    if(infoResult.AccountInfo.FacebookInfo != null) _facebookId = infoResult.AccountInfo.FacebookInfo.FacebookId;
                    if(infoResult.AccountInfo.GoogleInfo != null) _googleId = infoResult.AccountInfo.GoogleInfo.GoogleId;
                    if(infoResult.AccountInfo.GameCenterInfo != null) _gameCenterId = infoResult.AccountInfo.GameCenterInfo.GameCenterId;
                    if(infoResult.AccountInfo.SteamInfo != null) _steamId = infoResult.AccountInfo.SteamInfo.SteamId;

                    if(infoResult.AccountInfo.CustomIdInfo != null) _customId = infoResult.AccountInfo.CustomIdInfo.CustomId;

                    if(infoResult.AccountInfo != null) _name = infoResult.AccountInfo.Username;
                    if(infoResult.AccountInfo.PrivateInfo != null) email = infoResult.AccountInfo.PrivateInfo.Email;
                    
                    GetUserDataRequest getPublisherDataRequest = new GetUserDataRequest()
                    {
                        PlayFabId = playFabId,
                        Keys = new List<string> {"displayName", "thumbnail"},
                    };
                    PlayFabClientAPI.GetUserPublisherData(getPublisherDataRequest, (GetUserDataResult userDataResponse) => 
                    {
                        UserDataRecord record;
                        if(userDataResponse.Data.TryGetValue("displayName", out record))
                        {
                            displayName = record.Value;
                        }
                        
                        if(userDataResponse.Data.TryGetValue("thumbnail", out record))
                        {
                            thumbnail = record.Value;
                        }
                        
                        if(onFinished != null)    onFinished(null);
                    },
                    (PlayFabError error) => 
                    {
                        if(onFinished != null)    onFinished(new Error(error));
                    });
                },
                (PlayFabError error) => 
                {
                    Debug.LogWarning("Failed to get account info.\nError:" + error.ErrorMessage);
                    if(onFinished != null)    onFinished(new Error(error));                        
                });
            }
        }
    }
}

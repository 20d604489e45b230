/// <summary>
/// Callback type that receives a single MinoVo.Social.Error value.
/// </summary>
public delegate void FriendsRequestFailed(MinoVo.Social.Error error);

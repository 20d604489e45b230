/// <summary>
/// Exposes two bool checks: pending friend requests, and whether a social profile exists.
/// </summary>
public interface ISocialManagerPredicates
{
    bool HasFriendRequest();
    bool HasCreatedSocialProfile();
}

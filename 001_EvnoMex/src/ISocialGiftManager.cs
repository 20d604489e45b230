/*
 * Declares friend gift handling: loading with an OnGiftsLoaded event, accepting gifts and rewards
 * as currency-to-amount dictionaries, sending gifts or thank-yous, and per-friend cooldown
 * queries. SendGift accepts either a friend uid or a User.
 */
using System.Collections.Generic;
using static MinoVo.Social;
using static MinoVo.Social.Inbox;

public interface ISocialGiftManager
{
    event GiftsLoaded OnGiftsLoaded;
    List<Gift> Gifts { get; }

    void Init();
    bool HasGifts();
    bool HasNewGifts();
    Dictionary<string, int> GetGiftReward();
    Dictionary<string, int> AcceptGift(string friendUid);
    Dictionary<string, int> AcceptAllRewards();
    Dictionary<string, int> AcceptReward(string friendUid);
    bool CanSendGiftTo(string friendUid);

    void SendThankYouGift(string friendUid);
    void SendGift(string friendUid);
    void SendGift(User friend);
    float GetGiftCooldownPercent(string friendUid);
    int GetCooldownRemainingTime(string friendUid);
    List<string> GetThankYouAllFriends();
}

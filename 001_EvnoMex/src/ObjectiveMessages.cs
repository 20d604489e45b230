/// <summary>
/// Builds the string keys used to report objective progress: fixed names for one-off events, and
/// builder methods for keys tagged with ids. The tagged builders join a fixed prefix to the ids
/// with hyphens, so each id combination yields its own key.
/// </summary>
public class ObjectiveMessages
{
	public ObjectiveMessages ()
	{
	}
	
	// Unique Objectives
	public static string BUILDING_COLLECT                       = "collect";
    public static string ITEMREWARDS_COLLECT                    = "itemrewards_collect";
    public static string PICS_SELL_COLLECT                      = "pics_sell_collect";
    public static string RESOUCES_COLLECT                       = "resources_collect";
    public static string TOUR_COMPLETED                         = "tour_completed";
    public static string MINI_LEVEL_UNLOCKED                    = "mini_level_unlocked";
    public static string PICTURE_TAKEN                          = "picture_taken";
    public static string PICTURE_STORED                         = "picture_stored";
    public static string PICTURE_SOLD                           = "picture_sold";
    public static string DECO_PURCHASED                         = "deco_purchased";
    public static string PICTURE_SCORE                          = "picture_score";
    public static string ANIMAL_DISCOVERED                      = "animal_discovered";
    public static string PICTURE_SHARED                         = "picture_shared";
    public static string PAY_LOAN                               = "pay_loan";
    public static string COMPLETE_LOAN                          = "complete_loan";
    public static string COLLECT_TRASH                          = "collect_trash";
    public static string COLLECT_GIFT                           = "collect_gift";
    public static string OPEN_CONTACT_US                        = "open_contact_us";
    public static string RATE_US                                = "rate_us";
    public static string OPEN_FAQ                               = "open_faq";
    public static string INVITE_SENT                            = "invite_sent";
    public static string REPLAYKIT_SHARE                        = "replay_kit_share";
	public static string ALBUM_OPENED                  			= "open_album";
	public static string FB_INVITE_SENT  			            = "fb_invite_sent";
	public static string SMS_INVITE_SENT                        = "sms_invite_sent";
	public static string SOCIAL_GIFT_SENT                       = "gift_sent";
	public static string SOCIAL_THANKS_SENT                     = "thanks_sent";
	public static string SOCIAL_GIFT_RECEIVED                   = "gift_received";
	public static string ACCEPT_FRIEND_REQUEST					= "accept_friend";

    public static string DAILY_SNAP_COMPLETED					= "dailysnap_completed";

    // Tagged Objectives
    public static string CollectResourceInIslandMessage(string resourceId, string islandId)
    {
        // For resource "wood" on island "i3" this returns "collect-wood-i3".
        return "collect-" + resourceId + "-" + islandId;
    }
    
    public static string PictureAnimalMessage(string animalId)
    {
        // Animal "a7" gives "picture-a7". AnimalDiscoveredMessage uses the prefix "discovered-"
        // instead, so the two keys never match for the same animal.
        return "picture-" + animalId;
    }

    public static string AnimalDiscoveredMessage(string animalId)
    {
        return "discovered-" + animalId;
    }

	
	public static string AlbumPlaceSlot(string animalId, int slot)
    {
        // The slot is rendered with ToString, so animal "a7" at slot 2 gives
        // "album_slot_place-a7-2".
        return "album_slot_place-" + animalId + "-" + slot.ToString();
    }
	
	public static string UnbarrenModalShown(string islandId)
	{
		// Island "i3" gives "UnbarrenShown-i3".
		return string.Format("UnbarrenShown-{0}", islandId);
	}
	
	public static string OpenURL(string name)
	{
		return string.Format("OpenURL-{0}", name);
	}
	
	public static string SharePictureSlot(string animalId, int slot)
	{
		// Same shape as AlbumPlaceSlot but with a different prefix: animal "a7" at slot 2 gives
		// "share-pic-a7-2".
		return string.Format("share-pic-{0}-{1}", animalId, slot);
	}
	
	public static string OpenAlbum(string exhibitUid)
	{
		// Takes an exhibit uid rather than an animal id. "e5" gives "open-album-e5", which differs
		// from the fixed ALBUM_OPENED value "open_album" by its hyphens and suffix.
		return string.Format("open-album-{0}", exhibitUid);
	}
}

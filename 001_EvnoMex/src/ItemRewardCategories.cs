/// <summary>
/// String constants naming item reward categories, ranging from Common and Uncommon to Premium.
/// </summary>
public struct ItemRewardCategories
{
    public const string COMMON = "Common";
    public const string UNCOMMON = "Uncommon";
    public const string GIFTSHOP_ITEM = "GiftShopItem";
    public const string ARTIFACT = "Artifact";
    public const string RESOURCE = "Resource";
    public const string PREMIUM = "Premium";
}

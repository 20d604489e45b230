using ProtoBuf;

// Namespaces of the game's other protobuf contracts that 001 imports; only the one type it names is here.

namespace PBShopping
{
	[ProtoContract]
	public class GiftTransactionResult
	{
	}
}

namespace PBSpecies
{
}

namespace PBPurchase
{
}

namespace PBAvatar.Customization
{
}

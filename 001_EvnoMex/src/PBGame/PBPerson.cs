using System;
using ProtoBuf;

namespace PBGame
{
	/// <summary>
	/// A player as the social side shows them. The signed-in MinoVo.Social.User converts to one.
	/// </summary>
	[ProtoContract]
	public class PBPerson
	{
		[ProtoMember(1)]
		public string DisplayName { get; set; }
		[ProtoMember(2)]
		public string Thumbnail { get; set; }

		/// <summary>
		/// Same test as MinoVo.Social.User.HasSetupProfile: a name or a picture is set.
		/// </summary>
		public bool HasSetupProfile()
		{
			return !string.IsNullOrEmpty(DisplayName) || !string.IsNullOrEmpty(Thumbnail);
		}

		public static implicit operator PBPerson(MinoVo.Social.User user)
		{
			if (user == null) return null;
			return new PBPerson { DisplayName = user.displayName, Thumbnail = user.thumbnail };
		}
	}
}

namespace PBGame.Utilities
{
}

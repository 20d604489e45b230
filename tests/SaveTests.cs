/*
 * Round-trips a player's save. PlayerDO is encoded with PBHelper, the compressed Base64 form must
 * give back the same bytes, and LocalGameSave returns the stored save for Load(2) and null for
 * Load(3).
 */
using System.IO;
using PBGame;
using Xunit;

public class SaveTests
{
	[Fact]
	public void ThePlayersSaveRoundTripsThroughPBHelperAndTheSignedLocalSave()
	{
		using (GameBoot boot = new GameBoot(online: false)) {
			Assert.True(boot.Start());
			boot.Player.Wallet.IncEarnedAmount("regular", 42);
			boot.Player.PlayerDO.SaveNumber = 3;
			byte[] bytes = PBHelper.EncodePBToByteArray(boot.Player.PlayerDO);
			Assert.Equal(bytes, PBHelper.BytesFromCompressedBase64(PBHelper.BytesToCompressedBase64(bytes)));
			Assert.Equal(42, PBHelper.DecodeByteArrayPB<PBPlayer>(bytes).Wallet["regular"].Earned);

			LocalGameSave.Store(boot.Player, bytes);
			Assert.Equal(42, LocalGameSave.Load(2).Wallet["regular"].Earned);
			Assert.Null(LocalGameSave.Load(3));
			// Flipping the last byte makes Load reject the file and return null.
			bytes[bytes.Length - 1] ^= 1;
			File.WriteAllBytes(LocalGameSave.GetFilename(), bytes);
			Assert.Null(LocalGameSave.Load(2));
		}
	}
}

/*
 * Holds one wheel slot's prize: its category, amount, draw weight and minilevel id.
 */
namespace FerrisWheel
{
	public class Prize
	{
		public string Type;
		public int Value;
		public int Weight;
		public string Minilevel;
	}
}

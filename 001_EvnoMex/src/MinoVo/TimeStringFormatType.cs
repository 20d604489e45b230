/*
 * Single-bit values for days, hours, minutes and seconds, with preset combinations.
 */
namespace MinoVo
{
	public enum TimeStringFormatType
	{
		DAYS = 0x1,
		HOURS = 0x2,
		MINUTES = 0x4,
		SECONDS = 0x8,
		ALL = DAYS + HOURS + MINUTES + SECONDS, // 0xF
		HMS = HOURS + MINUTES + SECONDS, 		// 0xE
	}
}

/**
 * \brief Enum containing the possible types of the 3D elements
 */

public enum BuildingType
{
	/// <summary>
	/// The trailing comments record implicit values; adding a member anywhere but the end shifts
	/// them.
	/// </summary>
	BUILDING, // 0 
	EXHIBIT, // 1
	SHOP, // 2
	PARKING, // 3
	DECORATION, // 4
	EXPLORER, // 5
	BANK, // 6
	LAB, // 7
	TICKETBOOTH, // 8
	LOBBY, // 9
	BRIDGE, // 10
	RESTROOM, // 11 
	FOODCOURT // 12
}

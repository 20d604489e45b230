/*
 * Parking lot configuration that exposes its MaxVisitors values as a settable list of uints.
 */
using PBConfig;
using PBGame;
using System.Collections.Generic;


public interface IParkingLotConfig {

	IList<uint> MaxVisitors { get; set; } 
}

/*
 * Lobby shape holding lists of maximum employees and patrons.
 */
using System.Collections.Generic;

namespace PBConfig
{
    public interface ILobbyConfig
    {
        string Uid { get; set; }
        List<int> MaxEmployees { get; set; }
        List<int> MaxPatrons { get; set; }
    }
}

/*
 * Holds the path of the avatar image an entry shows, which is read back when the player confirms a
 * selection.
 */
using UnityEngine;
using PBConfig;
using System.Xml.Serialization;


public class SocialAvatar : MonoBehaviour
{
    // ---------------------------------------------------------------------------------
    // DATA
    // ---------------------------------------------------------------------------------    
	public string thumbnail;
}

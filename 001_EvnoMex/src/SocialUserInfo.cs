/*
 * Wraps a string-keyed dictionary of user data with typed properties. Each getter reads a fixed
 * key, casts it, and throws if the key is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using MinoVo;

public class SocialUserInfo : Dictionary<string,object> {
	
	public SocialUserInfo() : base() {
		
	}
	
	public SocialUserInfo(IDictionary<string,object> dictionary) : base(dictionary){
		
	}
	
	public string UserId {
		get {
			return (string)this["UserId"];
		}
		set {
			this["UserId"] = value;
		}
	}
	
	public string Name {
		get {
			return (string)this["Name"];
		}
		set {
			this["Name"] = value;
		}
	}
	
	public string FBId {
		get {
			return (string)this["FBId"];
		}
		set {
			this["FBId"] = value;
		}
	}
	
	public string Pic {
		get {
			return (string)this["Pic"];
		}
		set {
			this["Pic"] = value;
		}
	}
	
	/// <summary>
	/// Read-only: the value is stored under "Thanks" by whoever fills the dictionary, for example
	/// the RPC reply passed to the copying constructor.
	/// </summary>
	public EventDO Thanks {
		get {
			return (EventDO)this["Thanks"];
		}
	}
}

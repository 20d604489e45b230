/*
 * Holds an event passed between two users: sender, recipient, numeric type and state, and a keyed
 * payload.
 */
using System;
using System.Collections.Generic;

public class EventDO
{
	
	public EventDO ()
	{
	}

	public string 	FromUserId  				{ get; set; }
	public string   ToUserId                    { get; set; }
	public int 		Type 				        { get; set; }
	public int 		State 				        { get; set; }
	public IDictionary<string, object> Data	    { get; set; }

}

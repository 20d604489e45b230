using System.Collections.Generic;

// Represents the RPC message

public class RPCRequest
{
	/// <summary>
	/// The callback receives the server reply for this request.
	/// </summary>
	public delegate void ResponseCallback(RPCResponse response);

	public ResponseCallback Callback
	{
		get;
		set;
	}

	// Name of the message
	public string Name
	{
		get;
		set;
	}

	// Parameters of the message
	public Dictionary<string, object> Params
	{
		get;
		set;
	}

	public bool IsCompleted
	{
		get;
		set;
	}

	/// <summary>
	/// Set only by SaveGame in these factories.
	/// </summary>
	public bool Override
	{
		get;
		set;
	}
}

/// <summary>
/// Holds one request's outcome: a success flag, the result, and an error text.
/// </summary>
public class RPCResponse {
	public const string ERROR_SESSIONENDED = "ERR_SESS_END";
	
	public RPCResponse(){}
	
	public bool Success{ get; set; }
	public object Result{ get; set; }
	public string ErrorMessage{ get; set; }
}

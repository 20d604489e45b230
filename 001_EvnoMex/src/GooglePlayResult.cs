/*
 * Wraps a Google Play games status code and uses its enum name as the message. Only STATUS_OK
 * counts as success.
 */
using UnityEngine;


public class GooglePlayResult
{
	private GP_GamesStatusCodes _response;
	private string _message;
	
	public GooglePlayResult(GP_GamesStatusCodes code) {
		SetCode(code);
	}
	
	public GooglePlayResult(string code) {
		// The string must hold an integer, since Convert.ToInt32 throws on other text. A number
		// with no named member still casts, and its message is then just the digits.
		SetCode ((GP_GamesStatusCodes) System.Convert.ToInt32(code));
	}
	
	private void SetCode(GP_GamesStatusCodes code) {
		_response = code;
		_message = _response.ToString();
	}
	
	
	public GP_GamesStatusCodes response {
		get {
			return _response;
		}
	}
	
	
	public string message {
		get {
			return _message;
		}
	}
	
	
	public bool isSuccess {
		get {
			return _response == GP_GamesStatusCodes.STATUS_OK;
		}
	}
	
	public bool isFailure {
		get {
			return !isSuccess;
		}
	}
	
}

using System.Collections.Generic;
using UnityEngine;
using Helpshift;

/// <summary>
/// The game's side of the Helpshift support SDK, kept on the GeneralManager object.
/// </summary>
public class HelpshiftHelper : MonoBehaviour
{
	private const string API_KEY = "HELPSHIFT_API_KEY";
	private const string DOMAIN_NAME = "HELPSHIFT_DOMAIN_NAME";
	private const string APP_ID = "HELPSHIFT_APP_ID";
	private const string PRIVACY_FAQ_ID = "HELPSHIFT_PRIVACY_FAQ_ID";

	public void Initialize()
	{
		HelpshiftSdk.getInstance().install(API_KEY, DOMAIN_NAME, APP_ID, new Dictionary<string, string>());
	}

	/// <summary>
	/// Support conversations are filed under the game's user id and the player's name.
	/// </summary>
	public void SetPlayer(IPlayer player)
	{
		HelpshiftSdk.getInstance().login(RPCService.GetUID(), player.Name, null);
	}

	public void ShowFAQs(Dictionary<string, object> config = null)
	{
		HelpshiftSdk.getInstance().showFAQs(config);
	}

	public void ShowContactUs(Dictionary<string, object> config = null)
	{
		HelpshiftSdk.getInstance().showConversation(config);
	}

	/// <summary>
	/// The privacy policy is a single FAQ.
	/// </summary>
	public void ShowPrivacy(Dictionary<string, object> config)
	{
		HelpshiftSdk.getInstance().showSingleFAQ(PRIVACY_FAQ_ID, config);
	}
}

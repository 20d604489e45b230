// Stand-in for the Helpshift Unity SDK (customer support): accepts the calls; nothing opens.
using System.Collections.Generic;

namespace Helpshift
{
	public class HelpshiftSdk
	{
		static HelpshiftSdk instance;

		public static HelpshiftSdk getInstance() { return instance ?? (instance = new HelpshiftSdk()); }

		public void install(string apiKey, string domainName, string appId, Dictionary<string, string> config) { }

		public void login(string identifier, string name, string email) { }

		/// <summary>
		/// Empty in this stub, while the Helpshift SDK opens its FAQ screen.
		/// </summary>
		public void showFAQs(Dictionary<string, object> config) { }

		public void showConversation(Dictionary<string, object> config) { }

		public void showSingleFAQ(string faqId, Dictionary<string, object> config) { }

		public void registerDeviceToken(string deviceToken) { }
	}
}

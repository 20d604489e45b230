// Stand-in for the Helpshift Unity SDK (customer support): accepts the calls; nothing opens.
namespace Helpshift
{
	public class HelpshiftSdk
	{
		static HelpshiftSdk instance;

		public static HelpshiftSdk getInstance() { return instance ?? (instance = new HelpshiftSdk()); }

		public void registerDeviceToken(string deviceToken) { }
	}
}

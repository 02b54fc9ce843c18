using System.Threading.Tasks;
using Acr.UserDialogs;
using haveibeenpwned.RestClient;

namespace haveibeenpwned.Services
{
	public static class PushService
	{
		/// <summary>
		/// Registers this device's push token, and the account when one is given, for new-breach
		/// notifications.
		/// </summary>
		public static async Task ConfigureAsync(string account)
		{
			if (string.IsNullOrEmpty(Settings.DeviceToken))
			{
				UserDialogs.Instance.Alert("This device has no push token yet, so notifications cannot be set up.");
				return;
			}
			var response = await new MobileServicesRestClient().RegisterAsync(Settings.DeviceToken, account);
			if (!response.HttpResponseMessage.IsSuccessStatusCode)
			{
				UserDialogs.Instance.Alert(response.Exception.Message);
				return;
			}
			Settings.ReceiveNewBreachedNotifications = true;
			UserDialogs.Instance.Alert("You will be notified of new breaches.");
		}
	}
}

using System;
using haveibeenpwned;

namespace StubPhone
{
	public static class Program
	{
		/// <summary>
		/// Points the app at the addresses and key in HIBP_API_URL, HIBP_MOBILE_URL and
		/// HIBP_MOBILE_KEY, hands it a push token as the phone's push registration would, then
		/// reads commands until "quit".
		/// </summary>
		public static void Main()
		{
			Constants.ApiUrl = Environment.GetEnvironmentVariable("HIBP_API_URL") ?? Constants.ApiUrl;
			Constants.MobileServicesUrl = Environment.GetEnvironmentVariable("HIBP_MOBILE_URL") ?? Constants.MobileServicesUrl;
			Constants.MobileServicesKey = Environment.GetEnvironmentVariable("HIBP_MOBILE_KEY") ?? Constants.MobileServicesKey;
			if (string.IsNullOrEmpty(Settings.DeviceToken))
			{
				Settings.DeviceToken = Guid.NewGuid().ToString("N");
			}
			var phone = new Phone();
			Console.Write(phone.Start());
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				Console.WriteLine("> " + line);
				Console.Write(phone.Command(line));
			}
		}
	}
}

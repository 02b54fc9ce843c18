/*
 * Holds the API base address the REST client uses, plus a mobile-service address and key.
 */
namespace haveibeenpwned
{
	public static class Constants
	{
		public static string ApiUrl = "https://haveibeenpwned.com/api/";
		public static string MobileServicesUrl = "https://mobile-service.example/";
		public static string MobileServicesKey = "YOUR_MOBILE_SERVICES_KEY";
	}
}

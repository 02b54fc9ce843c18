/*
 * Registers a device token for an account by POSTing both as JSON to push/registrations under
 * Constants.MobileServicesUrl, with Constants.MobileServicesKey sent in the X-ZUMO-APPLICATION
 * header.
 */
using System.Net.Http;
using System.Threading.Tasks;
using PortableRest;

namespace haveibeenpwned.RestClient
{
	public class MobileServicesRestClient : PortableRest.RestClient
	{
		public MobileServicesRestClient()
		{
			BaseUrl = Constants.MobileServicesUrl;
		}

		public Task<RestResponse<object>> RegisterAsync(string deviceToken, string account)
		{
			var request = new RestRequest("push/registrations", HttpMethod.Post) { ContentType = ContentTypes.Json };
			request.AddHeader("X-ZUMO-APPLICATION", Constants.MobileServicesKey);
			request.AddParameter(new { DeviceToken = deviceToken, Account = account });
			return SendAsync<object>(request);
		}
	}
}

/*
 * Wraps the breach API as a PortableRest client. Each method builds a BeenPwnedRestRequest for one
 * resource path relative to Constants.ApiUrl and returns the SendAsync task directly. The
 * constructor sets the base address and picks a user agent for the current platform.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using PortableRest;

using Newtonsoft.Json;

using Xamarin.Forms;
using haveibeenpwned.Models;
using System.Net;

namespace haveibeenpwned.RestClient
{
	public class BeenPwnedRestClient : PortableRest.RestClient
	{

		public BeenPwnedRestClient()
		{
			BaseUrl = Constants.ApiUrl;

			// Only iOS and Android get a user agent here; other platforms keep the library
			// default.
			Device.OnPlatform(
				iOS: () =>
				{
					SetUserAgent<BeenPwnedRestClient>("haveibeenpwned-iOS");
				},
				Android: () =>
				{
					SetUserAgent<BeenPwnedRestClient>("haveibeenpwned-Droid");
				});
		}

		public Task<RestResponse<List<Breach>>> GetBreachesAsync(bool truncated = true)
		{
			try
			{
				return SendAsync<List<Breach>>(new BeenPwnedRestRequest
				{
					Resource = "breaches"
				});
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		public Task<RestResponse<List<Breach>>> GetBreachesForAccountAsync(string account)
		{
			try
			{
				// The account is URL-encoded so characters such as '@' or '+' cannot change the
				// request path.
				return SendAsync<List<Breach>>(new BeenPwnedRestRequest
				{
					Resource = "breachedaccount/" + WebUtility.UrlEncode(account)
				});
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		public Task<RestResponse<List<Paste>>> GetPastesForAccountAsync(string account)
		{
			try
			{
				// Pastes are requested under the v2 prefix, unlike the other two resources.
				return SendAsync<List<Paste>>(new BeenPwnedRestRequest
				{
					Resource = "v2/pasteaccount/" + WebUtility.UrlEncode(account)
				});
			}
			catch (Exception ex)
			{
				throw;
			}
		}
	}
}

/*
 * Sets the JSON content type and an api-version header of 2 on every API request.
 */
using PortableRest;
using Xamarin.Forms;

namespace haveibeenpwned.RestClient
{
	public class BeenPwnedRestRequest : RestRequest
	{
		public BeenPwnedRestRequest()
		{
			ContentType = ContentTypes.Json;
			AddHeader("api-version", 2);
		}
	}
}

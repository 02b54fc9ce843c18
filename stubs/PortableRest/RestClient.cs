// Stand-in for the PortableRest library, which NuGet does not serve here: only the members this
// app calls, doing real HTTP over HttpClient with JSON by Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace PortableRest
{
	public enum ContentTypes
	{
		Json
	}

	public class RestRequest
	{
		public RestRequest()
		{
		}

		public RestRequest(string resource, HttpMethod method)
		{
			Resource = resource;
			Method = method;
		}

		public string Resource { get; set; }
		public HttpMethod Method { get; set; } = HttpMethod.Get;
		public ContentTypes ContentType { get; set; }
		internal Dictionary<string, object> Headers { get; } = new Dictionary<string, object>();
		internal object Body { get; private set; }

		public void AddHeader(string key, object value)
		{
			Headers[key] = value;
		}

		/// <summary>
		/// The object is sent as the request's JSON body.
		/// </summary>
		public void AddParameter(object value)
		{
			Body = value;
		}
	}

	public class RestResponse<T> where T : class
	{
		public HttpResponseMessage HttpResponseMessage { get; internal set; }
		public T Content { get; internal set; }
		public Exception Exception { get; internal set; }
	}

	public class RestClient
	{
		private readonly HttpClient _httpClient = new HttpClient();

		public string BaseUrl { get; set; }

		public void SetUserAgent<T>(string displayName)
		{
			_httpClient.DefaultRequestHeaders.UserAgent.ParseAdd(displayName + "/" + typeof(T).Assembly.GetName().Version);
		}

		/// <summary>
		/// Never throws: a failed request gives an unsuccessful HttpResponseMessage (503 when no
		/// server answered) and an Exception that says why.
		/// </summary>
		public async Task<RestResponse<T>> SendAsync<T>(RestRequest request) where T : class
		{
			var response = new RestResponse<T>();
			try
			{
				var message = new HttpRequestMessage(request.Method, BaseUrl + request.Resource);
				foreach (var header in request.Headers)
				{
					message.Headers.Add(header.Key, header.Value.ToString());
				}
				if (request.Body != null)
				{
					message.Content = new StringContent(JsonConvert.SerializeObject(request.Body), Encoding.UTF8, "application/json");
				}
				response.HttpResponseMessage = await _httpClient.SendAsync(message);
				var body = await response.HttpResponseMessage.Content.ReadAsStringAsync();
				if (response.HttpResponseMessage.IsSuccessStatusCode)
				{
					response.Content = JsonConvert.DeserializeObject<T>(body);
				}
				else
				{
					response.Exception = new HttpRequestException($"The server answered {(int)response.HttpResponseMessage.StatusCode} {response.HttpResponseMessage.ReasonPhrase}.");
				}
			}
			catch (Exception ex)
			{
				response.HttpResponseMessage = new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
				response.Exception = ex;
			}
			return response;
		}
	}
}

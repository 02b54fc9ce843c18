// Stand-in for the breach-lookup web API (version 2) and for the mobile service that registers
// devices for push notifications: a loopback HTTP server whose answers are computed from the
// made-up data in data.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace StubServer
{
	public class Server : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();
		private readonly JObject _data = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
		private readonly string _mobileServicesKey;

		/// <summary>
		/// Listens on 127.0.0.1 at the port given, or at a free one when it is 0.
		/// </summary>
		public Server(int port, string mobileServicesKey)
		{
			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			_mobileServicesKey = mobileServicesKey;
			Url = $"http://127.0.0.1:{port}/";
			_listener.Prefixes.Add(Url);
			_listener.Start();
			Listen();
		}

		public string Url { get; }

		public JArray Registrations { get; } = new JArray();

		public static void Main(string[] args)
		{
			using (var server = new Server(int.Parse(args[0]), Environment.GetEnvironmentVariable("HIBP_MOBILE_KEY")))
			{
				Console.WriteLine("listening on " + server.Url);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		public void Dispose()
		{
			_listener.Close();
		}

		private async void Listen()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await _listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				var (status, answer) = Answer(context.Request);
				context.Response.StatusCode = status;
				context.Response.ContentType = "application/json";
				var body = Encoding.UTF8.GetBytes(answer?.ToString() ?? "");
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		/// <summary>
		/// Only the path and headers are read and query strings are ignored, so filters the service
		/// accepts in the query have no effect here; answers come from data.json.
		/// </summary>
		private (int, JToken) Answer(HttpListenerRequest request)
		{
			var path = WebUtility.UrlDecode(request.Url.AbsolutePath).TrimStart('/');
			if (path == "push/registrations")
			{
				if (request.Headers["X-ZUMO-APPLICATION"] != _mobileServicesKey)
				{
					return (401, null);
				}
				if (request.HttpMethod != "POST")
				{
					return (200, Registrations);
				}
				var registration = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
				lock (Registrations)
				{
					Registrations.Add(registration);
				}
				return (201, registration);
			}
			if (path.StartsWith("v2/"))
			{
				path = path.Substring(3);
			}
			else if (request.Headers["api-version"] != "2")
			{
				return (400, null);
			}
			var breaches = (JArray)_data["breaches"];
			if (path == "breaches")
			{
				return (200, breaches);
			}
			var resource = path.Split('/')[0];
			var accountName = path.Substring(resource.Length).TrimStart('/');
			var account = _data["accounts"][accountName.ToLowerInvariant()];
			if (resource == "breachedaccount")
			{
				// Sensitive breaches are never shown to a public search.
				var names = account?["breaches"]?.Values<string>().ToList() ?? new List<string>();
				var found = new JArray(breaches.Where(breach => names.Contains((string)breach["Name"]) && !(bool)breach["IsSensitive"]));
				return found.Count > 0 ? (200, found) : (404, null);
			}
			if (resource == "pasteaccount")
			{
				if (!Regex.IsMatch(accountName, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
				{
					return (400, null);
				}
				var pastes = (JArray)account?["pastes"];
				return pastes?.Count > 0 ? (200, pastes) : (404, null);
			}
			return (404, null);
		}
	}
}

using System;
using System.IO;
using haveibeenpwned;
using StubPhone;
using StubServer;
using Xunit;

// The app's pages share Xamarin.Forms' static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace haveibeenpwned.Tests
{
	/// <summary>
	/// Runs the app on the stand-in phone against a stand-in server of its own.
	/// </summary>
	public abstract class AppTest : IDisposable
	{
		protected const string MobileServicesKey = "test-key";
		protected readonly Server Server = new Server(0, MobileServicesKey);
		protected readonly Phone Phone;

		static AppTest()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "hibp-tests-" + Guid.NewGuid()));
		}

		protected AppTest()
		{
			Constants.ApiUrl = Server.Url;
			Constants.MobileServicesUrl = Server.Url;
			Constants.MobileServicesKey = MobileServicesKey;
			Phone = new Phone();
		}

		public void Dispose()
		{
			Server.Dispose();
		}
	}
}

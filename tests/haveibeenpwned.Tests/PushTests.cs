/*
 * Checks what tapping the green banner on the second tab does. With a device token it registers
 * token and account on Server and switches notifications on. With an empty token or the
 * placeholder key it shows an alert, registers nothing and leaves the setting off. xUnit builds a
 * new instance per test, so the constructor resets the shared Settings before each one.
 */
using System;
using Xunit;

namespace haveibeenpwned.Tests
{
	public class PushTests : AppTest
	{
		public PushTests()
		{
			Settings.DeviceToken = "device-token";
			Settings.ReceiveNewBreachedNotifications = false;
		}

		/// <summary>
		/// An address with no findings shows the green banner as item 2; the screen returned is the
		/// one shown after tapping it.
		/// </summary>
		private string TapGreenBanner()
		{
			Phone.Start();
			Phone.Command("tab 2");
			Phone.Command("type nobody@mail.example");
			return Phone.Command("tap 2");
		}

		[Fact]
		public void GreenBannerRegistersTheTokenAndAccount()
		{
			var screen = TapGreenBanner();

			Assert.StartsWith("alert: You will be notified of new breaches.", screen);
			var registration = Assert.Single(Server.Registrations);
			Assert.Equal("device-token", (string)registration["DeviceToken"]);
			Assert.Equal("nobody@mail.example", (string)registration["Account"]);
			Assert.True(Settings.ReceiveNewBreachedNotifications);
		}

		[Fact]
		public void EmptyTokenIsToldAndNothingRegistered()
		{
			Settings.DeviceToken = "";

			Assert.StartsWith("alert: This device has no push token yet", TapGreenBanner());
			Assert.Empty(Server.Registrations);
		}

		[Fact]
		public void PlaceholderKeyIsRefusedAndTold()
		{
			Constants.MobileServicesKey = "YOUR_MOBILE_SERVICES_KEY";

			Assert.StartsWith("alert: The server answered 401 Unauthorized.", TapGreenBanner());
			Assert.Empty(Server.Registrations);
			Assert.False(Settings.ReceiveNewBreachedNotifications);
		}

		[Fact]
		public void StartRecordsWhenTheAppWasOpened()
		{
			var before = DateTime.Now;

			Phone.Start();

			// Start must store the current time, so the value has to fall between the moments
			// taken just before and just after.
			Assert.InRange(Settings.LastTimeAppOpened, before, DateTime.Now);
		}
	}
}

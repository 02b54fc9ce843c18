/*
 * Checks the dashboard's totals over the 12 breaches the server serves, and that a failed first
 * load shows an alert while a later call still succeeds.
 */
using System.Linq;
using System.Threading.Tasks;
using haveibeenpwned.Interfaces;
using haveibeenpwned.Pages;
using haveibeenpwned.ViewModels;
using StubServer;
using Xamarin.Forms;
using Xunit;

namespace haveibeenpwned.Tests
{
	public class DashboardTests : AppTest
	{
		[Fact]
		public void DashboardSumsAllBreachesAndRanksTheTenLargest()
		{
			Phone.Start();
			var tabs = (MainPage)((NavigationPage)Application.Current.MainPage).CurrentPage;
			var dashboard = (DashboardViewModel)tabs.Children[0].BindingContext;

			Assert.False(dashboard.IsLoading);
			Assert.Equal(563992448, dashboard.NoPwnedAccounts);
			Assert.Equal(12, dashboard.NoPwnedSites);
			// The indexes run from 1 to 10 even though Select counts from 0.
			Assert.Equal(Enumerable.Range(1, 10), dashboard.Top10Sites.Select(site => site.Index));
			Assert.Equal("Chatterbox", dashboard.Top10Sites[0].Breach.Title);
			Assert.Equal("FitTrack", dashboard.Top10Sites[9].Breach.Title);
		}

		[Fact]
		public async Task FailedLoadAlertsAndTheNextCallRetries()
		{
			// The port is kept so a new server can take the same address the app already uses.
			var port = new System.Uri(Server.Url).Port;
			Server.Dispose();

			var screen = Phone.Start();

			Assert.Contains("alert: Connection refused", screen);
			using (new Server(port, MobileServicesKey))
			{
				Assert.Equal(12, (await DependencyService.Get<IBreachService>().GetBreachesAsync()).Count);
			}
		}
	}
}

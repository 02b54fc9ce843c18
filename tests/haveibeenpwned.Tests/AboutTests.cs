/*
 * Drives the About menu through the Phone. Each Command reprints the screen and renumbers its
 * tappable items, so a tap number refers to the screen printed just before it. Addresses appear as
 * Uri prints them, so a bare host gains a trailing slash.
 */
using Xunit;

namespace haveibeenpwned.Tests
{
	public class AboutTests : AppTest
	{
		[Fact]
		public void MenuOpensItsPagesAndLinks()
		{
			Phone.Start();
			Assert.StartsWith("=== About... ===", Phone.Command("tap 1"));

			Assert.StartsWith("alert: About: This app looks up", Phone.Command("tap 2"));
			// The Play Store link is expected because the Phone reports Android.
			Assert.StartsWith("open: https://play.google.com/store/search?q=haveibeenpwned&c=apps\n", Phone.Command("tap 4"));
			Assert.StartsWith("open: https://haveibeenpwned.com/\n", Phone.Command("tap 6"));
			Assert.StartsWith("open: https://twitter.com/lumendev\n", Phone.Command("tap 7"));
			Assert.StartsWith("open: https://www.facebook.com/lumenit\n", Phone.Command("tap 8"));
			Assert.StartsWith("open: https://lumenit.example/\n", Phone.Command("tap 9"));
			Assert.StartsWith("=== FAQ ===", Phone.Command("tap 3"));
			// On the FAQ page, tap 1 is that page's first tappable item.
			Assert.StartsWith("open: https://haveibeenpwned.com/FAQs\n", Phone.Command("tap 1"));
		}

		[Fact]
		public void DonationsOpenTheDonationPageAndCloseReturns()
		{
			Phone.Start();
			Phone.Command("tap 1");

			var donate = Phone.Command("tap 5");

			Assert.StartsWith("=== Donate ===\n[1] Close\n[2] €2 - Buy me a beer", donate);
			Assert.StartsWith("open: https://lumenit.example/donate?currency=EUR&amount=5\n", Phone.Command("tap 3"));
			Assert.StartsWith("open: https://lumenit.example/donate\n", Phone.Command("tap 8"));
			Assert.StartsWith("=== About... ===", Phone.Command("tap 1"));
		}
	}
}

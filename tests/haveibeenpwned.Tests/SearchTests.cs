/*
 * Checks the second tab's search screen. An address with findings shows the pwned banner and
 * numbered Breaches and Pastes groups; an address without shows only the green banner; emptying
 * the text removes list and banners. Numbers run on across both groups, so item 3 opens a breach
 * and item 5 a paste.
 */
using Xunit;

namespace haveibeenpwned.Tests
{
	public class SearchTests : AppTest
	{
		private const string PwnedBanner = "Oh no — pwned!";
		private const string CleanBanner = "Good news — no pwnage found!";

		[Fact]
		public void AccountListsItsBreachesAndPastesInGroups()
		{
			Phone.Start();
			Phone.Command("tab 2");

			var results = Phone.Command("type alice@mail.example");

			Assert.Contains(PwnedBanner, results);
			Assert.DoesNotContain(CleanBanner, results);
			Assert.Contains("## Breaches\n[2] \nimage: https://haveibeenpwned.com/Content/Images/PwnedLogos/Chatterbox.png\nChatterbox\nchatterbox.example\n[3] ", results);
			Assert.Contains("## Pastes\n[4] \ndump of forum users\nPastebin\n[5] \nleak.txt\nAdHocUrl\n", results);
			Assert.DoesNotContain("Dating Nest", results);
			// Refresh has to redraw exactly the same screen.
			Assert.Equal(results, Phone.Command("refresh"));
			Assert.StartsWith("=== ShopMart ===", Phone.Command("tap 3"));
			Phone.Command("back");
			Assert.StartsWith("=== leak.txt ===", Phone.Command("tap 5"));
		}

		[Fact]
		public void AccountWithNothingShowsOnlyTheGreenBanner()
		{
			Phone.Start();
			Phone.Command("tab 2");

			var results = Phone.Command("type nobody@mail.example");

			Assert.Contains(CleanBanner, results);
			Assert.DoesNotContain(PwnedBanner, results);
			Assert.DoesNotContain("##", results);
		}

		[Fact]
		public void EmptyTextClearsTheListAndBothBanners()
		{
			Phone.Start();
			Phone.Command("tab 2");
			Phone.Command("type bob");

			var results = Phone.Command("type ");

			// After clearing, only the empty search box ends the screen.
			Assert.EndsWith("search: [] Your email address or username...\n", results);
		}
	}
}

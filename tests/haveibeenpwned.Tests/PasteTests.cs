/*
 * Drives the third tab through Phone commands and reads back its text screen: an email address
 * lists numbered pastes, tapping one opens a detail screen, and that screen's first item opens the
 * paste's source link, while text that is not an address keeps the hint and lists nothing.
 */
using Xunit;

namespace haveibeenpwned.Tests
{
	public class PasteTests : AppTest
	{
		private const string Hint = "Start typing in the searchbox above.";

		[Fact]
		public void PastesOpenTheirDetailAndSourcePage()
		{
			Phone.Start();
			Phone.Command("tab 3");

			var pastes = Phone.Command("type alice@mail.example");
			var detail = Phone.Command("tap 2");

			Assert.Contains("[2] dump of forum users | Pastebin\n[3] leak.txt | AdHocUrl\n", pastes);
			Assert.DoesNotContain(Hint, pastes);
			Assert.Contains("Source: Pastebin\nE-mails: 4,523\n", detail);
			// Item 1 on a detail screen opens its source link; back returns to the list so item 3
			// can be checked the same way.
			Assert.StartsWith("open: https://pastebin.com/Xk29dPq1\n", Phone.Command("tap 1"));
			Phone.Command("back");
			Phone.Command("tap 3");
			Assert.StartsWith("open: https://dumps.example/leak.txt\n", Phone.Command("tap 1"));
		}

		[Fact]
		public void TextThatIsNoEmailAddressShowsTheHint()
		{
			Phone.Start();
			Phone.Command("tab 3");

			var pastes = Phone.Command("type bob");

			Assert.Contains(Hint, pastes);
			Assert.DoesNotContain("[2]", pastes);
		}
	}
}

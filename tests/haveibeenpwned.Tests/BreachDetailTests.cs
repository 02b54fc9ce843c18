/*
 * Checks the breach detail page reached from the dashboard's ranked list: the logo address built
 * from Name and LogoType, the flag images, the data-class count and the description HTML.
 */
using Xunit;

namespace haveibeenpwned.Tests
{
	public class BreachDetailTests : AppTest
	{
		[Fact]
		public void TappedBreachShowsItsDetailAndCanBeTappedAgain()
		{
			Phone.Start();

			var detail = Phone.Command("tap 6");

			Assert.StartsWith("=== Dating Nest ===", detail);
			Assert.Contains("image: https://haveibeenpwned.com/Content/Images/PwnedLogos/DatingNest.png", detail);
			Assert.Contains("Domain: datingnest.example\nAccounts: 30,811,934", detail);
			Assert.Contains("Is verified\nimage: Yes.png\nIs sensitive\nimage: Yes.png\nIs retired\nimage: No.png\nIs spamlist\nimage: No.png", detail);
			Assert.Contains("Data classes\n4\nweb: Members of the <b>Dating Nest</b> site; a sensitive breach.", detail);
			Phone.Command("back");
			// Tapping the same breach works again because the dashboard clears its selection after
			// navigating.
			Assert.StartsWith("=== Dating Nest ===", Phone.Command("tap 6"));
		}

		[Fact]
		public void DataClassesListsTheBreachsClasses()
		{
			Phone.Start();
			Phone.Command("tap 2");

			var classes = Phone.Command("tap 1");

			// Equal rather than StartsWith, so the screen must list exactly these three classes.
			Assert.Equal("=== Data classes ===\n[1] Email addresses\n[2] Passwords\n[3] Usernames\n", classes);
		}
	}
}

/*
 * Backs the About page with commands. Most of them open a web address through Device.OpenUri. FAQ
 * pushes a page onto the shared navigation stack, donation shows its page modally, and About shows
 * an alert through UserDialogs.
 */
using System;
using Acr.UserDialogs;
using haveibeenpwned.Pages;
using haveibeenpwned.Services;
using Xamarin.Forms;

namespace haveibeenpwned.ViewModels
{
	public class AboutViewModel : BaseViewModel
	{
		public AboutViewModel()
		{
			// Passes no account, whereas SearchViewModel's push command passes the account it
			// receives as its parameter.
			ConfigurePushCommand = new Command(async () => await PushService.ConfigureAsync(null));
			AboutCommand = new Command(() => UserDialogs.Instance.Alert(
				"This app looks up the data breaches and pastes an account appears in, through the public API of haveibeenpwned.com.",
				"About"));
			FaqCommand = new Command(() => Navigation.PushAsync(new FaqPage()));
			// The store link follows the running platform: iOS gets the App Store search, and
			// every other platform gets the Play Store one.
			RateCommand = new Command(() => Open(Device.RuntimePlatform == Device.iOS
				? "https://apps.apple.com/search?term=haveibeenpwned"
				: "https://play.google.com/store/search?q=haveibeenpwned&c=apps"));
			// The NavigationPage wrapper gives the modal donation page its own navigation stack,
			// separate from the main one.
			DonationCommand = new Command(() => Navigation.PushModalAsync(new NavigationPage(new DonationPage())));
			BeenPwnedCommand = new Command(() => Open("https://haveibeenpwned.com"));
			TwitterCommand = new Command(() => Open("https://twitter.com/lumendev"));
			FacebookCommand = new Command(() => Open("https://www.facebook.com/lumenit"));
			WebsiteCommand = new Command(() => Open("https://lumenit.example"));
			OpenBeenPwnedFaq = new Command(() => Open("https://haveibeenpwned.com/FAQs"));
		}

		public Command ConfigurePushCommand { get; }
		public Command AboutCommand { get; }
		public Command FaqCommand { get; }
		public Command RateCommand { get; }
		public Command DonationCommand { get; }
		public Command BeenPwnedCommand { get; }
		public Command TwitterCommand { get; }
		public Command FacebookCommand { get; }
		public Command WebsiteCommand { get; }
		public Command OpenBeenPwnedFaq { get; }

		private static void Open(string url)
		{
			// new Uri throws on a malformed address; every address passed here is absolute.
			Device.OpenUri(new Uri(url));
		}
	}
}

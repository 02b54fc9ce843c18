using System;
using Xamarin.Forms;

namespace haveibeenpwned.ViewModels
{
	/// <summary>
	/// A donation is paid on the website's page in the browser; the app takes no payment.
	/// </summary>
	public class DonationViewModel : BaseViewModel
	{
		public DonationViewModel()
		{
			DonateCommand = new Command<string>(amount => Device.OpenUri(new Uri(string.IsNullOrEmpty(amount)
				? "https://lumenit.example/donate"
				: "https://lumenit.example/donate?currency=EUR&amount=" + amount)));
			CloseCommand = new Command(() => Navigation.PopModalAsync());
		}

		public Command<string> DonateCommand { get; }
		public Command CloseCommand { get; }
	}
}

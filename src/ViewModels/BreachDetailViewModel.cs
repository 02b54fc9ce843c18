/*
 * Wraps one breach for its detail page. The Description HTML goes to a WebView source, each flag
 * maps to an image file, and a command pushes the data-classes page for the same breach.
 */
using haveibeenpwned.Models;
using haveibeenpwned.Pages;
using Xamarin.Forms;

namespace haveibeenpwned.ViewModels
{
	public class BreachDetailViewModel : BaseViewModel
	{
		public BreachDetailViewModel(Breach breach)
		{
			SelectedBreach = breach;
			HtmlWebViewSource = new HtmlWebViewSource { Html = breach.Description };
			ShowDataClassesCommand = new Command(() => Navigation.PushAsync(new ShowDataClassesPage(breach)));
		}

		public Breach SelectedBreach { get; }
		public HtmlWebViewSource HtmlWebViewSource { get; }
		public Command ShowDataClassesCommand { get; }

		public ImageSource VerifiedImage => MarkImage(SelectedBreach.IsVerified);
		public ImageSource SensitiveImage => MarkImage(SelectedBreach.IsSensitive);
		public ImageSource RetiredImage => MarkImage(SelectedBreach.IsRetired);
		public ImageSource SpamlistImage => MarkImage(SelectedBreach.IsSpamList);

		private static ImageSource MarkImage(bool isSet)
		{
			// For example, IsSensitive true gives Yes.png and false gives No.png.
			return ImageSource.FromFile(isSet ? "Yes.png" : "No.png");
		}
	}
}

/*
 * Loads the donation page's XAML layout and binds it to its own DonationViewModel.
 */
using haveibeenpwned.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace haveibeenpwned.Pages
{
	public partial class DonationPage : ContentPage
	{
		public DonationPage ()
		{
            InitializeComponent();
            // Each page instance creates its own view model.
            BindingContext = new DonationViewModel();
		}
	}
}

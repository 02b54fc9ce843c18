/*
 * Builds the FAQ page from its markup and binds it to a new AboutViewModel.
 */
using haveibeenpwned.ViewModels;
using Xamarin.Forms;

namespace haveibeenpwned.Pages
{
	public partial class FaqPage : ContentPage
    {
		public FaqPage()
        {
			InitializeComponent ();
			BindingContext = new AboutViewModel();
        }
    }
}

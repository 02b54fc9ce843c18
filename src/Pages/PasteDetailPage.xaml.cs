using haveibeenpwned.Models;
using haveibeenpwned.ViewModels;
using Xamarin.Forms;

namespace haveibeenpwned.Pages
{
	public partial class PasteDetailPage : ContentPage
	{
		public PasteDetailPage(Paste paste)
		{
			// Builds the table from XAML; its bindings resolve against the paste's view model.
			InitializeComponent ();
			BindingContext = new PasteDetailViewModel(paste);
		}
	}
}

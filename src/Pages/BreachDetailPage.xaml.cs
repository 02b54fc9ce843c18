using haveibeenpwned.Models;
using haveibeenpwned.ViewModels;
using Xamarin.Forms;

namespace haveibeenpwned.Pages
{
	public partial class BreachDetailPage : ContentPage
	{
		public BreachDetailPage (Breach breach)
		{
			// Builds the XAML layout; its bindings resolve against the breach's view model.
			InitializeComponent ();
			BindingContext = new BreachDetailViewModel(breach);
		}
	}
}

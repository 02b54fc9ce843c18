using Xamarin.Forms;

namespace haveibeenpwned.Pages
{
	public partial class PasteDetailPage : ContentPage
	{
		public PasteDetailPage()
		{
			// Builds the table from XAML; its bindings stay empty until a BindingContext is set.
			InitializeComponent ();
		}
	}
}

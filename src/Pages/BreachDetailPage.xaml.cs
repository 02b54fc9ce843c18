using Xamarin.Forms;

namespace haveibeenpwned.Pages
{
	public partial class BreachDetailPage : ContentPage
	{
		public BreachDetailPage ()
		{
			// Builds the XAML layout; its bindings need a BindingContext, which this page never
			// sets.
			InitializeComponent ();
		}
	}
}

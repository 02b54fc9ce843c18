using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace haveibeenpwned.Pages
{
    [XamlFilePath("Pages/DonationPage.xaml")]
	public partial class DonationPage : ContentPage
	{
		public DonationPage ()
		{
            // Builds the XAML cells; each passes its amount to DonateCommand as a string.
            InitializeComponent();
		}
	}
}

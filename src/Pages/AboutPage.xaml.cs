 
using haveibeenpwned.ViewModels;
using Xamarin.Forms;
 
namespace haveibeenpwned.Pages
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            // Builds the XAML menu; its commands bind to the AboutViewModel.
            InitializeComponent();
            BindingContext = new AboutViewModel();
        }
    }
}

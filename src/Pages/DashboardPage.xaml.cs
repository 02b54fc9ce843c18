using haveibeenpwned.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace haveibeenpwned.Pages
{
    public partial class DashboardPage : ContentPage
    {
        public DashboardPage()
        {
            // Loads the XAML layout; its bindings resolve against the DashboardViewModel.
            InitializeComponent();
            BindingContext = new DashboardViewModel();
        }
    }
}

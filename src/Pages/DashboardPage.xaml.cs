using haveibeenpwned.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace haveibeenpwned.Pages
{
    public partial class DashboardPage : ContentPage
    {
        public DashboardPage()
        {
            // Loads the XAML layout; bindings stay empty until a BindingContext is assigned.
            InitializeComponent();
        }
    }
}

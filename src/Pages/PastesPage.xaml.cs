/*
 * Pastes page that loads its XAML, then sets a new PastesViewModel as its binding context.
 */
using haveibeenpwned.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace haveibeenpwned.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PastesPage : ContentPage
    {
        public PastesPage()
        {
            // Bindings resolve against the PastesViewModel.
            InitializeComponent();
            // Each page instance gets its own view model.
            BindingContext = new PastesViewModel();
        }
    }
}

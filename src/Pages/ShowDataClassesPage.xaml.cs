using haveibeenpwned.Models;
using Xamarin.Forms;


namespace haveibeenpwned.Pages
{
    public partial class ShowDataClassesPage : ContentPage
    {
        public ShowDataClassesPage(Breach breach)
        {
            // Loads the XAML ListView, whose DataClasses binding resolves against the breach.
            InitializeComponent();
            BindingContext = breach;
        }
    }
}

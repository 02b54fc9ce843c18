/*
 * Builds the search page from XAML and binds it to a new search view model.
 */
using haveibeenpwned.ViewModels;
using Xamarin.Forms;

namespace haveibeenpwned.Pages
{
    public partial class SearchPage : ContentPage
    {
        public SearchPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model.
            BindingContext = new SearchViewModel();
        }
    }
}

using Xamarin.Forms;


namespace haveibeenpwned.Pages
{
    public partial class ShowDataClassesPage : ContentPage
    {
        public ShowDataClassesPage()
        {
            // Loads the XAML ListView, whose DataClasses binding resolves against the
            // BindingContext.
            InitializeComponent();
        }
    }
}

/*
 * Tabbed main page whose About handler pushes an About page onto the navigation stack.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using haveibeenpwned.Pages;

namespace haveibeenpwned.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : TabbedPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void OnAboutClicked(object sender, System.EventArgs e)
        {
            // The returned task is not awaited, so the handler returns before navigation finishes.
            Navigation.PushAsync(new AboutPage());
        }
    }
}

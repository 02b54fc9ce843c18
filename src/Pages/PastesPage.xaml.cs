using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace haveibeenpwned.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PastesPage : ContentPage
    {
        public PastesPage()
        {
            // Bindings stay unresolved until a BindingContext is assigned; none is set here.
            InitializeComponent();
        }
    }
}

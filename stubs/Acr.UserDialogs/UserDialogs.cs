// Stand-in for Acr.UserDialogs, which NuGet does not serve here: Alert is handed on to
// DisplayAlert of the page on screen.
using System.Linq;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
	public class UserDialogs
	{
		public static UserDialogs Instance { get; } = new UserDialogs();

		public void Alert(string message, string title = null, string okText = null)
		{
			var page = Application.Current.MainPage;
			(page.Navigation.ModalStack.LastOrDefault() ?? page).DisplayAlert(title, message, okText ?? "OK");
		}
	}
}

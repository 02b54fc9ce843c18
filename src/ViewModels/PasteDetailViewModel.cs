using System;
using haveibeenpwned.Models;
using Xamarin.Forms;

namespace haveibeenpwned.ViewModels
{
	public class PasteDetailViewModel : BaseViewModel
	{
		public PasteDetailViewModel(Paste paste)
		{
			SelectedPaste = paste;
			// A Pastebin paste's Id is its key on pastebin.com; an ad hoc paste's Id is its URL.
			VisitSourceCommand = new Command(() => Device.OpenUri(new Uri(paste.Source == "Pastebin"
				? "https://pastebin.com/" + paste.Id
				: paste.Id)));
		}

		public Paste SelectedPaste { get; }
		public Command VisitSourceCommand { get; }
	}
}

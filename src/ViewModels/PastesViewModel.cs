/*
 * Runs a paste lookup on each change to SearchCriteria; empty text clears the list instead. The
 * result replaces Pastes, whose setter also announces HasRows and HasNoRows. Selecting a paste
 * pushes its detail page and then clears the selection, so the same paste can be picked again.
 */
using System.Collections.Generic;
using haveibeenpwned.Interfaces;
using haveibeenpwned.Models;
using haveibeenpwned.Pages;
using Xamarin.Forms;

namespace haveibeenpwned.ViewModels
{
	public class PastesViewModel : BaseViewModel
	{
		private string _searchCriteria;
		private List<Paste> _pastes = new List<Paste>();
		private bool _isLoading;
		private Paste _selectedPaste;

		public string SearchCriteria
		{
			get { return _searchCriteria; }
			set
			{
				if (SetProperty(ref _searchCriteria, value))
				{
					Search();
				}
			}
		}

		public List<Paste> Pastes
		{
			get { return _pastes; }
			set
			{
				SetProperty(ref _pastes, value);
				// HasRows and HasNoRows are computed from Pastes, so they need their own notices;
				// these are raised even when SetProperty found no change.
				OnPropertyChanged(nameof(HasRows));
				OnPropertyChanged(nameof(HasNoRows));
			}
		}

		public bool HasRows => Pastes.Count > 0;

		/// <summary>
		/// The hint shows before a search and after one that found nothing.
		/// </summary>
		public bool HasNoRows => !HasRows;

		public bool IsLoading
		{
			get { return _isLoading; }
			set { SetProperty(ref _isLoading, value); }
		}

		public Paste SelectedPaste
		{
			get { return _selectedPaste; }
			set
			{
				if (SetProperty(ref _selectedPaste, value) && value != null)
				{
					Navigation.PushAsync(new PasteDetailPage(value));
					SelectedPaste = null;
				}
			}
		}

		private async void Search()
		{
			var account = SearchCriteria;
			if (string.IsNullOrEmpty(account))
			{
				// An empty list rather than null keeps HasRows's Count from throwing.
				Pastes = new List<Paste>();
				return;
			}
			IsLoading = true;
			Pastes = await DependencyService.Get<IPasteService>().GetPastesForAccountAsync(account);
			IsLoading = false;
		}
	}
}

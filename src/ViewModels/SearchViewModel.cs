/*
 * Looks up one account's breaches and pastes together and shows them as grouped rows, Breaches
 * before Pastes, dropping any group that is empty. Typing runs the lookup, and pull-to-refresh
 * runs it again before clearing IsRefreshing. HasNoRows is set true only when a lookup finds
 * nothing, so the empty hint stays off before any search and after the text is cleared. A selected
 * row opens the page for the breach or paste it carries, then the selection resets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using haveibeenpwned.Interfaces;
using haveibeenpwned.Pages;
using haveibeenpwned.Services;
using Xamarin.Forms;

namespace haveibeenpwned.ViewModels
{
	public class SearchViewModel : BaseViewModel
	{
		private string _searchCriteria;
		private List<HackGroup> _hacks = new List<HackGroup>();
		private bool _hasNoRows;
		private bool _isLoading;
		private bool _isRefreshing;
		private HackViewModel _selectedHack;

		public SearchViewModel()
		{
			RefreshHacksCommand = new Command(async () =>
			{
				await SearchAsync();
				IsRefreshing = false;
			});
			ConfigurePushCommand = new Command<string>(async account => await PushService.ConfigureAsync(account));
		}

		public Command RefreshHacksCommand { get; }
		public Command<string> ConfigurePushCommand { get; }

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

		public List<HackGroup> Hacks
		{
			get { return _hacks; }
			set
			{
				SetProperty(ref _hacks, value);
				OnPropertyChanged(nameof(HasRows));
			}
		}

		public bool HasRows => Hacks.Count > 0;

		public bool HasNoRows
		{
			get { return _hasNoRows; }
			set { SetProperty(ref _hasNoRows, value); }
		}

		public bool IsLoading
		{
			get { return _isLoading; }
			set { SetProperty(ref _isLoading, value); }
		}

		public bool IsRefreshing
		{
			get { return _isRefreshing; }
			set { SetProperty(ref _isRefreshing, value); }
		}

		public HackViewModel SelectedHack
		{
			get { return _selectedHack; }
			set
			{
				if (SetProperty(ref _selectedHack, value) && value != null)
				{
					// Rows with a Breach open the breach page; all others open the paste page.
					Navigation.PushAsync(value.Breach != null
						? (Page)new BreachDetailPage(value.Breach)
						: new PasteDetailPage(value.Paste));
					SelectedHack = null;
				}
			}
		}

		/// <summary>
		/// Lets the SearchCriteria setter, which cannot await, start SearchAsync.
		/// </summary>
		private async void Search()
		{
			await SearchAsync();
		}

		private async Task SearchAsync()
		{
			var account = SearchCriteria;
			if (string.IsNullOrEmpty(account))
			{
				Hacks = new List<HackGroup>();
				HasNoRows = false;
				return;
			}
			IsLoading = true;
			// Both calls start before either is awaited, so the two requests run at the same time;
			// the awaits below then take their results in order.
			var breaches = DependencyService.Get<IBreachService>().GetBreachesForAccountAsync(account);
			var pastes = DependencyService.Get<IPasteService>().GetPastesForAccountAsync(account);
			var groups = new List<HackGroup>
			{
				new HackGroup("Breaches", (await breaches).Select(breach => new HackViewModel(breach))),
				new HackGroup("Pastes", (await pastes).Select(paste => new HackViewModel(paste)))
			};
			// For example, an account with 3 breaches and no pastes leaves only the Breaches
			// group, so HasRows is true and HasNoRows false.
			Hacks = groups.Where(group => group.Count > 0).ToList();
			HasNoRows = !HasRows;
			IsLoading = false;
		}
	}
}

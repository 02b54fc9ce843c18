/*
 * Loads every breach once, when the view model is created, and exposes the total account count,
 * the number of breaches and the ten largest ranked from 1. Selecting a ranked breach pushes its
 * detail page.
 */
using System.Collections.Generic;
using System.Linq;
using haveibeenpwned.Interfaces;
using haveibeenpwned.Pages;
using Xamarin.Forms;

namespace haveibeenpwned.ViewModels
{
	public class DashboardViewModel : BaseViewModel
	{
		private bool _isLoading;
		private long _noPwnedAccounts;
		private int _noPwnedSites;
		private List<BreachTop10ViewModel> _top10Sites = new List<BreachTop10ViewModel>();
		private BreachTop10ViewModel _selectedBreach;

		public DashboardViewModel()
		{
			LoadBreaches();
		}

		public bool IsLoading
		{
			get { return _isLoading; }
			set { SetProperty(ref _isLoading, value); }
		}

		public long NoPwnedAccounts
		{
			get { return _noPwnedAccounts; }
			set { SetProperty(ref _noPwnedAccounts, value); }
		}

		public int NoPwnedSites
		{
			get { return _noPwnedSites; }
			set { SetProperty(ref _noPwnedSites, value); }
		}

		public List<BreachTop10ViewModel> Top10Sites
		{
			get { return _top10Sites; }
			set { SetProperty(ref _top10Sites, value); }
		}

		public BreachTop10ViewModel SelectedBreach
		{
			get { return _selectedBreach; }
			set
			{
				if (SetProperty(ref _selectedBreach, value) && value != null)
				{
					Navigation.PushAsync(new BreachDetailPage(value.Breach));
					// Clearing the selection right after navigating lets the same row be tapped
					// again; the nested set sees null, so it does not navigate.
					SelectedBreach = null;
				}
			}
		}

		private async void LoadBreaches()
		{
			IsLoading = true;
			var breaches = await DependencyService.Get<IBreachService>().GetBreachesAsync();
			// The sum is a long, so totals beyond int range fit; an empty list gives 0.
			NoPwnedAccounts = breaches.Sum(breach => breach.NoOfAccounts);
			NoPwnedSites = breaches.Count;
			// Sorting by NoOfAccounts descending and taking 10 means that with 12 breaches the two
			// smallest drop out; the largest gets Index 1 because Select's i counts from 0.
			Top10Sites = breaches.OrderByDescending(breach => breach.NoOfAccounts).Take(10)
				.Select((breach, i) => new BreachTop10ViewModel { Index = i + 1, Breach = breach }).ToList();
			IsLoading = false;
		}
	}
}

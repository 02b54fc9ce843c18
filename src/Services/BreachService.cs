/*
 * Turns client responses into plain lists, returning an empty list when the HTTP status is not a
 * success. The full breach list is cached in memory for each instance, while account lookups are
 * fetched every time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using haveibeenpwned.Interfaces;
using haveibeenpwned.Models;
using haveibeenpwned.RestClient;
using PortableRest;

namespace haveibeenpwned.Services
{
	public class BreachService : IBreachService
	{
		private readonly BeenPwnedRestClient _restClient = new BeenPwnedRestClient();

		private List<Breach> _breaches = new List<Breach>();

		public async Task<List<Breach>> GetBreachesAsync(bool truncated = true, bool forceReloadFromServer = false)
		{
			// Refetches when the cache is empty or a reload is forced. An empty server result
			// leaves the cache empty, so the next call fetches again.
			if (_breaches.Count == 0 || forceReloadFromServer)
			{
				var response = await _restClient.GetBreachesAsync(truncated);
				if (!response.HttpResponseMessage.IsSuccessStatusCode)
				{
					// Only the full-list path alerts the user, and a failed result is not cached.
					UserDialogs.Instance.Alert(response.Exception.Message);
					return new List<Breach>();
				}
				_breaches = response.Content;
			}
			return _breaches;
		}

		public async Task<List<Breach>> GetBreachesForAccountAsync(string account)
		{
			var response = await _restClient.GetBreachesForAccountAsync(account);
			if (!response.HttpResponseMessage.IsSuccessStatusCode)
			{
				return new List<Breach>();
			}
			return response.Content;
		}
	}
}

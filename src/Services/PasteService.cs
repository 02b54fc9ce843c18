/*
 * Fetches pastes for an account through its own client instance. When the HTTP status is not a
 * success it returns an empty list, so callers cannot tell a failure from an account with no
 * pastes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using haveibeenpwned.Interfaces;
using haveibeenpwned.Models;
using haveibeenpwned.RestClient;

namespace haveibeenpwned.Services
{
	public class PasteService : IPasteService
	{
		private readonly BeenPwnedRestClient _restClient = new BeenPwnedRestClient();

		public async Task<List<Paste>> GetPastesForAccountAsync(string account)
		{
			var response = await _restClient.GetPastesForAccountAsync(account);
			if (!response.HttpResponseMessage.IsSuccessStatusCode)
			{
				return new List<Paste>();
			}
			return response.Content;
		}
	}
}

/*
 * Declares the one lookup, for the pastes that list an account.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using haveibeenpwned.Models;

namespace haveibeenpwned.Interfaces
{
	public interface IPasteService
	{
		Task<List<Paste>> GetPastesForAccountAsync(string account);
	}
}

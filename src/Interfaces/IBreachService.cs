/*
 * Declares how breaches are loaded: either the whole list, with truncated defaulting to true and
 * forceReloadFromServer to false, or those of one account.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using haveibeenpwned.Models;

namespace haveibeenpwned.Interfaces
{
	public interface IBreachService
	{
		Task<List<Breach>> GetBreachesAsync(bool truncated = true, bool forceReloadFromServer = false);
		Task<List<Breach>> GetBreachesForAccountAsync(string account);
	}
}

using System.Collections.Generic;
using haveibeenpwned.Models;

namespace haveibeenpwned.ViewModels
{
	/// <summary>
	/// A row of the search results: a breach, with its logo, or a paste, without one.
	/// </summary>
	public class HackViewModel
	{
		public HackViewModel(Breach breach)
		{
			Breach = breach;
			HackName = breach.Title;
			SourceDomain = breach.Domain;
			ImageUrl = breach.ImageUrl;
		}

		public HackViewModel(Paste paste)
		{
			Paste = paste;
			HackName = paste.Title;
			SourceDomain = paste.Source;
		}

		public Breach Breach { get; }
		public Paste Paste { get; }
		public string HackName { get; }
		public string SourceDomain { get; }
		public string ImageUrl { get; }
		public bool HasImage => Breach != null;
	}

	public class HackGroup : List<HackViewModel>
	{
		public HackGroup(string name, IEnumerable<HackViewModel> hacks) : base(hacks)
		{
			Name = name;
		}

		public string Name { get; }
	}
}

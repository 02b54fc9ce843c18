/*
 * Holds one breach as Newtonsoft reads it from JSON, with PwnCount mapped to NoOfAccounts, and
 * builds its logo address from Name and LogoType.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace haveibeenpwned.Models
{
	public class Breach
	{
		public string Name { get; set; }
		public string Title { get; set; }
		public string Domain { get; set; }
		public DateTime BreachDate { get; set; }
		public DateTime AddedDate { get; set; }
		[JsonProperty("PwnCount")]
		public long NoOfAccounts { get; set; }
		public string Description { get; set; }
		public List<string> DataClasses { get; set; } = new List<string>();
		public bool IsVerified { get; set; }
		public bool IsSensitive { get; set; }
		public bool IsRetired { get; set; }
		public bool IsSpamList { get; set; }
		public string LogoType { get; set; }

		/// <summary>
		/// API v2 serves each logo under the breach's Name with the extension LogoType gives.
		/// </summary>
		public string ImageUrl => $"https://haveibeenpwned.com/Content/Images/PwnedLogos/{Name}.{LogoType}";

		/// <summary>
		/// DataClasses starts as an empty list, so a breach whose JSON lists no classes counts 0.
		/// </summary>
		public int DataClassesCount => DataClasses.Count;
	}
}

/*
 * One paste read from JSON: EmailCount maps to NoOfEmails, and Date is nullable so a null date
 * still reads.
 */
using System;
using Newtonsoft.Json;

namespace haveibeenpwned.Models
{
	public class Paste
	{
		public string Source { get; set; }
		public string Id { get; set; }
		public string Title { get; set; }
		public DateTime? Date { get; set; }
		[JsonProperty("EmailCount")]
		public int NoOfEmails { get; set; }
	}
}

/*
 * Pairs a Breach with an integer Index for list display.
 */
using System;
using haveibeenpwned.Models;

namespace haveibeenpwned.ViewModels
{
	public class BreachTop10ViewModel
	{
		public int Index { get; set; }
		public Breach Breach { get; set; }
	}
}

/*
 * Registers the breach and paste services, then shows MainPage inside a NavigationPage so view
 * models can push pages onto it; each start records the current time in Settings.
 */
using System;
using haveibeenpwned.Interfaces;
using haveibeenpwned.Pages;
using haveibeenpwned.Services;
using Xamarin.Forms;

namespace haveibeenpwned
{
	public class App : Application
	{
		public App()
		{
			DependencyService.Register<IBreachService, BreachService>();
			DependencyService.Register<IPasteService, PasteService>();
			MainPage = new NavigationPage(new MainPage());
		}

		protected override void OnStart()
		{
			Settings.LastTimeAppOpened = DateTime.Now;
		}
	}
}

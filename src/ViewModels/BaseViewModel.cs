/*
 * Base for view models. SetProperty stores a value and raises PropertyChanged only when the value
 * differs, then returns whether it changed, so setters can act only on a real change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace haveibeenpwned.ViewModels
{
	public class BaseViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The navigation frame that App shows; every page is pushed onto it.
		/// </summary>
		protected static INavigation Navigation => Application.Current.MainPage.Navigation;

		protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			// For a reference type without an Equals override, this compares references, so a new
			// list with equal content still counts as a change.
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

/*
 * Exposes typed static properties over the Plugin.Settings store. Each getter reads its key and
 * returns the default when nothing is stored. Each setter writes the value straight back under the
 * same key.
 */
using System;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace haveibeenpwned
{

	public static class Settings
	{
		/// <summary>
		/// CrossSettings.Current is read on every access rather than held in a field.
		/// </summary>
		static ISettings AppSettings
		{
			get
			{
				return CrossSettings.Current;
			}
		}

		#region Setting Constants

		/// <summary>
		/// Changing a key string makes values saved under the old key unreachable.
		/// </summary>
		const string ReceiveNewBreachedNotificationsKey = "newBreaches_key";
		static readonly bool ReceiveNewBreachedNotificationsDefault = false;

		const string DeviceTokenKey = "deviceToken_key";
		/// <summary>
		/// An empty string is returned until a token has been stored.
		/// </summary>
		static readonly string DeviceTokenDefault = string.Empty;

		const string LastTimeAppOpenedKey = "appOpened_key";
		/// <summary>
		/// DateTime.MinValue is returned until a value is stored, so it is earlier than any real
		/// date.
		/// </summary>
		static readonly DateTime LastTimeAppOpenedDefault = DateTime.MinValue;

		#endregion

		public static bool ReceiveNewBreachedNotifications
		{
			get { return AppSettings.GetValueOrDefault(ReceiveNewBreachedNotificationsKey, ReceiveNewBreachedNotificationsDefault); }
			set { AppSettings.AddOrUpdateValue(ReceiveNewBreachedNotificationsKey, value); }
		}

		public static string DeviceToken
		{
			get { return AppSettings.GetValueOrDefault(DeviceTokenKey, DeviceTokenDefault); }
			set { AppSettings.AddOrUpdateValue(DeviceTokenKey, value); }
		}

		public static DateTime LastTimeAppOpened
		{
			get { return AppSettings.GetValueOrDefault(LastTimeAppOpenedKey, LastTimeAppOpenedDefault); }
			set { AppSettings.AddOrUpdateValue(LastTimeAppOpenedKey, value); }
		}
	}

}

// Stand-in for Xam.Plugins.Settings, which NuGet does not serve here: the values are kept in a
// JSON file in the user's local application-data folder, so they survive a restart.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
	public interface ISettings
	{
		T GetValueOrDefault<T>(string key, T defaultValue);
		bool AddOrUpdateValue<T>(string key, T value);
	}
}

namespace Plugin.Settings
{
	public static class CrossSettings
	{
		public static ISettings Current { get; } = new FileSettings();

		private class FileSettings : ISettings
		{
			private static string FilePath => Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "haveibeenpwned", "settings.json");

			public T GetValueOrDefault<T>(string key, T defaultValue)
			{
				var value = Load()[key];
				return value == null ? defaultValue : value.ToObject<T>();
			}

			public bool AddOrUpdateValue<T>(string key, T value)
			{
				var values = Load();
				values[key] = JToken.FromObject(value);
				Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
				File.WriteAllText(FilePath, values.ToString());
				return true;
			}

			private static JObject Load()
			{
				return File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();
			}
		}
	}
}

// Replacement of Xam.Plugins.Settings 2.x (not served): the members the app calls, with the values kept in a
// JSON file under the user's local application data folder, as a phone keeps its app settings.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
	public interface ISettings
	{
		T GetValueOrDefault<T>(string key, T defaultValue = default(T));
		bool AddOrUpdateValue<T>(string key, T value);
	}
}

namespace Plugin.Settings
{
	public static class CrossSettings
	{
		static readonly Lazy<ISettings> settings = new Lazy<ISettings>(() => new FileSettings());

		public static ISettings Current => settings.Value;
	}

	class FileSettings : ISettings
	{
		readonly object gate = new object();
		readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
			Environment.SpecialFolderOption.Create), "ThermostatApp", "settings.json");

		Dictionary<string, string> Load()
		{
			return File.Exists(path)
				? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
				: new Dictionary<string, string>();
		}

		public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
		{
			lock (gate)
			{
				return Load().TryGetValue(key, out var value) ? JsonConvert.DeserializeObject<T>(value) : defaultValue;
			}
		}

		public bool AddOrUpdateValue<T>(string key, T value)
		{
			lock (gate)
			{
				var values = Load();
				values[key] = JsonConvert.SerializeObject(value);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, JsonConvert.SerializeObject(values));
				return true;
			}
		}
	}
}

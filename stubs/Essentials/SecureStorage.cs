// Stand-in of Xamarin.Essentials' SecureStorage on the phone, which keeps values out of the app's settings, encrypted
// with a key of the Android keystore. Here the values are kept in a file of their own that only its owner may read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
	public static class SecureStorage
	{
		static readonly object gate = new object();
		static readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
			Environment.SpecialFolderOption.Create), "ThermostatApp", "secure-storage.json");

		static Dictionary<string, string> Load()
		{
			return File.Exists(path)
				? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
				: new Dictionary<string, string>();
		}

		static void Save(Dictionary<string, string> values)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonConvert.SerializeObject(values));
			File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite);
		}

		public static Task<string> GetAsync(string key)
		{
			lock (gate)
			{
				return Task.FromResult(Load().TryGetValue(key, out var value) ? value : null);
			}
		}

		public static Task SetAsync(string key, string value)
		{
			lock (gate)
			{
				var values = Load();
				values[key] = value;
				Save(values);
			}
			return Task.CompletedTask;
		}

		public static bool Remove(string key)
		{
			lock (gate)
			{
				var values = Load();
				var removed = values.Remove(key);
				Save(values);
				return removed;
			}
		}
	}
}

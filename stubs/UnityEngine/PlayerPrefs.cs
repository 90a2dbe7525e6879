// Stand-in for the engine: saved settings, kept in a plain text file (one "key type value" line
// each), read at first use and written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		static string file = "playerprefs.txt";
		static Dictionary<string, object> data;

		// For the host: where the file is; it is read again at the next use.
		public static string path {
			get => file;
			set { file = value; data = null; }
		}

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float defaultValue) => Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static void SetInt(string key, int value) {
			Data[key] = value;
			Save();
		}

		public static void SetFloat(string key, float value) {
			Data[key] = value;
			Save();
		}

		public static void DeleteAll() {
			Data.Clear();
			Save();
		}

		static Dictionary<string, object> Data {
			get {
				if (data == null) {
					data = new Dictionary<string, object>();
					foreach (string[] f in (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Select(l => l.Split(' ')).Where(f => f.Length == 3)) {
						data[f[0]] = f[1] == "int" ? int.Parse(f[2]) : (object)float.Parse(f[2], CultureInfo.InvariantCulture);
					}
				}
				return data;
			}
		}

		static void Save() =>
			File.WriteAllLines(file, data.Select(p => p.Key + " " + (p.Value is int ? "int " : "float ") + ((System.IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
	}
}

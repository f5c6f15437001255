// Stands in for Xamarin.Essentials' Preferences: key=value lines in a file in the app data folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static string FilePath => Path.Combine(FileSystem.AppDataDirectory, "preferences.txt");

        public static int Get(string key, int defaultValue) => Load(key, defaultValue);

        public static bool Get(string key, bool defaultValue) => Load(key, defaultValue);

        public static double Get(string key, double defaultValue) => Load(key, defaultValue);

        public static void Set(string key, int value) => Store(key, value);

        public static void Set(string key, bool value) => Store(key, value);

        public static void Set(string key, double value) => Store(key, value);

        static Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                        values[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
            return values;
        }

        static T Load<T>(string key, T defaultValue)
        {
            // Values are kept as invariant text in one file and converted on read, not as typed
            // entries in the platform store as in Essentials; text that does not parse as T throws
            // here.
            return Read().TryGetValue(key, out var text)
                ? (T)System.Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
                : defaultValue;
        }

        static void Store(string key, object value)
        {
            var values = Read();
            values[key] = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

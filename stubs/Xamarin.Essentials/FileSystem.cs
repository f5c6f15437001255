// Stands in for Xamarin.Essentials' FileSystem: the app's folders under LocalApplicationData.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory => Folder("files");

        public static string CacheDirectory => Folder("cache");

        static string Folder(string name)
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            // Paths sit under LocalApplicationData, not the app-private storage Essentials
            // returns.
            return Directory.CreateDirectory(Path.Combine(root, "memorycard", name)).FullName;
        }
    }
}

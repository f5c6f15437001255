using System;
using System.IO;
using Xamarin.Essentials;

namespace MemoryCard.Tools
{
    public static class FileManager
    {
        /// <summary>
        /// Copies the file into the app data folder under a new unique name and returns the new
        /// path.
        /// </summary>
        public static string CopyFileToPrivateDirectory(string path)
        {
            string newPath = Path.Combine(FileSystem.AppDataDirectory, Guid.NewGuid().ToString("N") + Path.GetExtension(path));
            File.Copy(path, newPath);
            return newPath;
        }
    }
}

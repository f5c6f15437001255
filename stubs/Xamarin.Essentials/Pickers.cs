// Stands in for Xamarin.Essentials' MediaPicker and FilePicker: the phone's pickers ask for a path on the console.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class MediaPickerOptions
    {
    }

    public class PickOptions
    {
    }

    public static class MediaPicker
    {
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => FilePicker.Ask("Pick a photo: enter a file path");
    }

    public static class FilePicker
    {
        public static Task<FileResult> PickAsync(PickOptions options = null) => Ask("Pick a file: enter a file path");

        internal static Task<FileResult> Ask(string question)
        {
            Console.WriteLine(question);
            string line = Console.In.ReadLine()?.Trim();
            // A console path replaces the system picker; blank input gives null, as cancelling
            // does.
            return Task.FromResult(string.IsNullOrEmpty(line) ? null : new FileResult(Path.GetFullPath(line)));
        }
    }
}

/*
 * Lets the user pick a gallery photo and returns its full path only for png, jpg, jpeg or heic
 * files; a separate step hands a path to FileManager.CopyFileToPrivateDirectory and returns its
 * result. Both methods catch every exception and return null, so callers must treat null as
 * cancelled, rejected or failed.
 */
using MemoryCard.Resources.Localization;
using MemoryCard.Tools;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MemoryCard
{
    public class ImageManager
    {
        public static async Task<string> GetPath()
        {
            try
            {
                FileResult file = await MediaPicker.PickPhotoAsync();

                if (file == null)
                {
                    return null;
                }

                // Lowercasing lets a name like "IMG_1.JPG" match ".jpg", so letter case never
                // causes a rejection.
                string ext = Path.GetExtension(file.FileName).ToLowerInvariant();

                if (ext != ".png" && ext != ".jpg" && ext != ".jpeg" && ext != ".heic")
                {
                    await Application.Current.MainPage.DisplayAlert(AppStrings.ImportFileIncorrect,AppStrings.ImportPhotoFormat,AppStrings.Ok);
                    return null;
                }

                return file.FullPath;
            }
            catch
            {
            }

            return null;
        }

        public static string GetPathToPrivateDirectory(string path)
        {
            try
            {
               return FileManager.CopyFileToPrivateDirectory(path);
            }
            catch
            {
            }

            return null;
        }

    }
}

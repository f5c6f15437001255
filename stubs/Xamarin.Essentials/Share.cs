// Stands in for Xamarin.Essentials' Share: prints what the phone would share.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public abstract class ShareRequestBase
    {
        public string Title { get; set; }
    }

    public class ShareFileRequest : ShareRequestBase
    {
        public ShareFileRequest(string title, ShareFile file)
        {
            Title = title;
            File = file;
        }

        public ShareFile File { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            // Only prints the title and path; Essentials opens the system share sheet instead.
            Console.WriteLine("Sharing: " + request.Title + ": " + request.File.FullPath);
            return Task.CompletedTask;
        }
    }
}

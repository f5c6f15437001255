// Stands in for Xamarin.Essentials' Launcher: prints what the phone would open.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine("Opening: " + uri);
            return Task.CompletedTask;
        }
    }
}

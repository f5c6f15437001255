// Stands in for the Android phone's launcher: starts the app, shows what is on screen and exits.
using System;

namespace Phone
{
    static class Program
    {
        static int Main()
        {
            PhoneHost.Start();
            Console.WriteLine(PhoneHost.Describe());
            return 0;
        }
    }
}

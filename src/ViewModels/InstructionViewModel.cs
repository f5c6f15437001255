/*
 * Backs an instruction screen with a fixed picture-side flag, the font size from settings, and a
 * command that opens a web page.
 */
using FFImageLoading.Forms;
using MemoryCard.Models;
using MemoryCard.Settings;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    public class InstructionViewModel : CollectionViews.ViewModelBase
    {
        // The example card shows its picture.
        public bool IsPictureFront => true;

        public double FontSize => FontSizeSettings.FontSize;

        public Xamarin.Forms.Command ClickCommand
        {
            get
            {
                // A new command is built on every read, and it ignores its parameter.
                return new Xamarin.Forms.Command(s => Launcher.OpenAsync("https://ru.freepik.com/free-photos-vectors/people")); 
            }
        }
    }
}

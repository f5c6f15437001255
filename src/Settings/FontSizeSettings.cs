/*
 * Stores the font size in the app preferences, reading 18 when nothing has been saved.
 */
using Xamarin.Essentials;

namespace MemoryCard.Settings
{
    public static class FontSizeSettings
    {
        public static double FontSize
        {
            get => Preferences.Get(nameof(FontSize), 18.0);
            set => Preferences.Set(nameof(FontSize), value);
        }
    }
}

/*
 * Binds a slider to the card font size, reading and writing FontSizeSettings.FontSize directly and
 * raising a change on each write.
 */
using MemoryCard.Settings;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    public class FontSizeSettingViewModel : CollectionViews.ViewModelBase
    {
        private readonly Page _page;

        public FontSizeSettingViewModel(Page page)
        {
            _page = page;
        }

        // The cards' font size, saved as the slider moves.
        public double ExampleSize
        {
            get => FontSizeSettings.FontSize;
            set
            {
                FontSizeSettings.FontSize = value;
                OnPropertyChanged();
            }
        }
    }
}

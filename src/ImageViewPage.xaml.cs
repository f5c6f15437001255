/*
 * Popup page that shows the image at a given file path, set once the XAML controls exist.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageViewPage : PopupPage
    {
        public ImageViewPage(string pathImage)
        {
            InitializeComponent();
            ImageName.Source = pathImage;
        }
    }
}

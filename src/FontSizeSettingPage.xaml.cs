/*
 * Builds the page from XAML, then binds it to a view model that holds this page.
 */
using MemoryCard.Resources.Localization;
using MemoryCard.ViewModels;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    public partial class FontSizeSettingPage : ContentPage
    {
        FontSizeSettingViewModel _viewmodel;

        public FontSizeSettingPage()
        {
            InitializeComponent();
     
            _viewmodel = new FontSizeSettingViewModel(this);

            // Assigned last, so bindings see the fully constructed view model.
            BindingContext = _viewmodel;
        }
    }
}

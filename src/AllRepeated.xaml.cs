/*
 * Popup page that gets the tabbed page behind it and passes it to its view model, so the back
 * command can close the popup and switch tabs.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllRepeated : Rg.Plugins.Popup.Pages.PopupPage
    {
        public AllRepeated(TabbedPage tabbedPage)
        {
            InitializeComponent();
                      
            BindingContext = new AllRepeatedVeiewModel(tabbedPage);
        }
    }
}

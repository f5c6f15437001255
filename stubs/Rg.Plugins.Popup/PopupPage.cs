// Stands in for Rg.Plugins.Popup's PopupPage: a page shown over the others, here as a modal page.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

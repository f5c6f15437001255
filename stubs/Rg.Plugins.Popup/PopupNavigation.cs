// Stands in for Rg.Plugins.Popup's PopupNavigation: opens and closes popups through the main page's modal stack.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        private PopupNavigation()
        {
        }

        public static PopupNavigation Instance { get; } = new PopupNavigation();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            return Application.Current.MainPage.Navigation.PushModalAsync(page, animate);
        }

        public Task PopAsync(bool animate = true)
        {
            return Application.Current.MainPage.Navigation.PopModalAsync(animate);
        }
    }
}

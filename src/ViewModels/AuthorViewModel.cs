/*
 * Each get of CoffeeCommand builds a new Command that runs the coffee purchase through
 * BuyFunction.BuyConsume and shows a toast on success.
 */
using Acr.UserDialogs;
using MemoryCard.Resources.Localization;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    public class AuthorViewModel : CollectionViews.ViewModelBase
    {
        // Thanks only when the coffee is paid.
        public Command CoffeeCommand => new Command(async () =>
        {
            if (await BuyFunction.BuyConsume(BuyFunction.buyCoffeeId))
            {
                UserDialogs.Instance.Toast(AppStrings.AuthorThanks);
            }
        });
    }
}

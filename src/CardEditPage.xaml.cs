/*
 * Shows a popup for editing one card in a card collection. The page builds its view model from
 * both of them plus the shared dialog service and binds to it, and it passes each appearance on to
 * the view model.
 */
using MemoryCard.ViewModels;
using Rg.Plugins.Popup.Pages;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardEditPage : PopupPage
    {
        CardEditViewModel viewModel;

        public CardEditPage(ObservableCollection<CardViewModel> cards, CardViewModel card)
        {
            InitializeComponent();

            // The collection is passed along with the card so the view model can work on the list
            // as well as on the single card.
            viewModel = new CardEditViewModel(cards, card, Acr.UserDialogs.UserDialogs.Instance);
            BindingContext = viewModel;
        }

        protected async override void OnAppearing()
        {
            await viewModel.OnAppearing();
        }
    }
}

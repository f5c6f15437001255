/*
 * Builds a card from the form's fields for one collection and saves it to the database. It then
 * adds the card to the list the page shows, adds the reversed card too when asked, and closes the
 * popup.
 */
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using MemoryCard.Db.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    public class CreateCardViewModel : CardFormViewModel
    {
        private readonly ObservableCollection<CardViewModel> _cards;
        private readonly long _collectId;

        public CreateCardViewModel(ObservableCollection<CardViewModel> cards, long collectId, IUserDialogs userDialogs)
            : base(userDialogs)
        {
            _cards = cards;
            _collectId = collectId;
        }

        // Also adds the reversed card.
        public bool IsTRanslateToo { get; set; }

        public Command CommandCrateCard => new Command(async () =>
        {
            // When CheckCard returns false, nothing is stored and the popup stays open, because
            // the method returns before PopAsync.
            if (!await CheckCard(_collectId, 0))
            {
                return;
            }
            var card = new Card(NameFront, NameBack, _collectId)
            {
                PathPictureFront = PathPictureFront,
                PathPictureBack = PathPictureBack
            };
            await App.DataBase.Connection.InsertAsync(card);
            _cards.Add(new CardViewModel(card));
            if (IsTRanslateToo)
            {
                var reverse = await App.DataBase.AddReverse(card);
                // A null reverse adds nothing more to the list, but the card saved above stays in
                // the database and in the list.
                if (reverse != null)
                {
                    _cards.Add(new CardViewModel(reverse));
                }
            }
            await PopupNavigation.Instance.PopAsync();
        });
    }
}

/*
 * Edits one existing card in a popup. OnAppearing copies the card's sides and pictures into the
 * shared form fields and loads all collections for the move picker, preselecting the card's own
 * collection. Saving checks the form through CheckCard against the chosen collection, writes the
 * fields back onto the same Card object and updates its row. A moved card leaves the shown list;
 * otherwise its CardViewModel is given the card again so its bindings refresh. The popup then
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MemoryCard.Db.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    public class CardEditViewModel : CardFormViewModel
    {
        private readonly ObservableCollection<CardViewModel> _cards;
        private readonly CardViewModel _card;
        private List<Collect> _collections;
        private Collect _selectedCollectForMove;

        public CardEditViewModel(ObservableCollection<CardViewModel> cards, CardViewModel card, IUserDialogs userDialogs)
            : base(userDialogs)
        {
            _cards = cards;
            _card = card;
        }

        // Resets the card's progress on saving.
        public bool IsZeroOut { get; set; }

        public List<Collect> Collections
        {
            get => _collections;
            set => SetProperty(ref _collections, value);
        }

        public Collect SelectedCollectForMove
        {
            get => _selectedCollectForMove;
            set => SetProperty(ref _selectedCollectForMove, value);
        }

        public async Task OnAppearing()
        {
            var card = _card.Card;
            NameFront = card.NameFront;
            NameBack = card.NameBack;
            PathPictureFront = card.PathPictureFront;
            PathPictureBack = card.PathPictureBack;
            Collections = await App.DataBase.Collections.ToListAsync();
            SelectedCollectForMove = Collections.FirstOrDefault(c => c.Id == card.CollectId);
        }

        public Command CommandCrateCard => new Command(async () =>
        {
            var card = _card.Card;
            // With no collection chosen, the card stays where it is.
            long collectId = SelectedCollectForMove?.Id ?? card.CollectId;
            // The card's own Id is excluded, so saving unchanged text doesn't count the card as
            // its own duplicate.
            if (!await CheckCard(collectId, card.Id))
            {
                return;
            }
            // Compared before CollectId is overwritten below.
            bool isMoved = collectId != card.CollectId;
            card.NameFront = NameFront;
            card.NameBack = NameBack;
            card.PathPictureFront = PathPictureFront;
            card.PathPictureBack = PathPictureBack;
            card.CollectId = collectId;
            // Only when asked does the card go back to the first pack with no known answers and
            // become due at once.
            if (IsZeroOut)
            {
                card.NumberPack = 1;
                card.HowMany = 0;
                card.DateRepeat = DateTime.Now;
            }
            await App.DataBase.Connection.UpdateAsync(card);
            if (isMoved)
            {
                _cards.Remove(_card);
            }
            else
            {
                // The same object is set again only to make CardViewModel raise its refresh of all
                // properties.
                _card.Card = card;
            }
            await PopupNavigation.Instance.PopAsync();
        });
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MemoryCard.Db.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    /// <summary>
    /// Studies the due cards of the active collections one at a time, by spaced repetition.
    /// </summary>
    public class StudyViewModel : CollectionViews.ViewModelBase
    {
        public const int LastPack = 7;
        public const int KnownToMove = InfoCollectionViewModel.HOW_MANY_MAX;

        // When a card of each pack is due again, from the day it is answered.
        private static readonly Func<DateTime, DateTime>[] _intervals =
        {
            d => d.AddDays(1),
            d => d.AddDays(3),
            d => d.AddDays(7),
            d => d.AddDays(14),
            d => d.AddMonths(1),
            d => d.AddMonths(2),
            d => d.AddMonths(6)
        };

        private Queue<Card> _due = new Queue<Card>();
        private CardViewModel _card;

        // The card shown, or null when none is due.
        public CardViewModel Card
        {
            get => _card;
            set => SetProperty(ref _card, value);
        }

        public async void OnAppearing()
        {
            var active = (await App.DataBase.Collections.Where(c => c.IsActive).ToListAsync()).Select(c => c.Id).ToList();
            var now = DateTime.Now;
            var due = await App.DataBase.Cards.Where(c => c.DateRepeat <= now).ToListAsync();
            _due = new Queue<Card>(due.Where(c => active.Contains(c.CollectId)));
            await ShowNext();
        }

        public Command FlipCommand => new Command(() =>
        {
            if (Card != null)
            {
                Card.IsFlipped = !Card.IsFlipped;
            }
        });

        public Command KnowCommand => new Command(async () => await Answer(true));

        public Command DontKnowCommand => new Command(async () => await Answer(false));

        public Command ShowImageCommand => new Command(async path => await PopupNavigation.Instance.PushAsync(new ImageViewPage((string)path)));

        /// <summary>
        /// Known: one more known answer, and at KnownToMove the next pack (the last pack stays at
        /// none). Not known: back to the first pack. The card is due again after its pack's
        /// interval.
        /// </summary>
        public static void Answer(Card card, bool known, DateTime now)
        {
            if (!known)
            {
                card.NumberPack = 1;
                card.HowMany = 0;
            }
            else if (card.NumberPack < LastPack && ++card.HowMany >= KnownToMove)
            {
                card.NumberPack++;
                card.HowMany = 0;
            }
            card.DateRepeat = _intervals[card.NumberPack - 1](now);
        }

        private async Task Answer(bool known)
        {
            if (Card == null)
            {
                return;
            }
            Answer(Card.Card, known, DateTime.Now);
            await App.DataBase.Connection.UpdateAsync(Card.Card);
            await ShowNext();
        }

        private async Task ShowNext()
        {
            Card = _due.Count > 0 ? new CardViewModel(_due.Dequeue()) : null;
            if (Card == null)
            {
                await PopupNavigation.Instance.PushAsync(new AllRepeated((TabbedPage)Application.Current.MainPage));
            }
        }
    }
}

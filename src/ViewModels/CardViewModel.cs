/*
 * Wraps one Card for display. The picture, pack and count properties read straight from the
 * wrapped card on each get, so the view sees new values only when Card is set again.
 */
using MemoryCard.Db.Models;
using MemoryCard.Settings;

namespace MemoryCard.ViewModels
{
    /// <summary>
    /// A card as the lists and the study page show it.
    /// </summary>
    public class CardViewModel : CollectionViews.ViewModelBase
    {
        private Card _card;
        private bool _isFlipped;

        public CardViewModel(Card card)
        {
            _card = card;
        }

        // Setting a changed card refreshes everything shown of it.
        public Card Card
        {
            get => _card;
            set
            {
                // No equality check here, because CardEditViewModel sets the same object back to
                // force the refresh.
                _card = value;
                OnPropertyChanged(null);
            }
        }

        public bool IsFlipped
        {
            get => _isFlipped;
            // The flip state lives here only, not in the Card, so it resets to the front whenever
            // the list is rebuilt.
            set => SetProperty(ref _isFlipped, value);
        }

        public string PathPictureFront => _card.PathPictureFront;

        public string PathPictureBack => _card.PathPictureBack;

        public bool IsPictureFront => !string.IsNullOrEmpty(_card.PathPictureFront);

        public bool IsPictureBack => !string.IsNullOrEmpty(_card.PathPictureBack);

        public double FontSize => FontSizeSettings.FontSize;

        public int NumberPack => _card.NumberPack;

        public int HowMany => _card.HowMany;
    }
}

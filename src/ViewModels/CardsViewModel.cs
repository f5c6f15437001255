/*
 * Runs one collection's card list. LoadCards reads the collection's cards from the database,
 * filters them by the search text on either side and orders them alphabetically by question or at
 * random, then rebuilds Cards. Search and the sort toggle both call LoadCards, while delete,
 * reverse and the create and edit popups change Cards in place; the popups receive this same
 * collection. Collection-level commands rename or delete the Collect this view model was given,
 * open the progress page and share the cards as a file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MemoryCard.Db.Models;
using MemoryCard.Resources.Localization;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    /// <summary>
    /// A collection's cards on CardsPage.
    /// </summary>
    public class CardsViewModel : CollectionViews.ViewModelBase
    {
        /// <summary>
        /// Shared by all instances; each shuffle draws one number per card from it.
        /// </summary>
        private static readonly Random _random = new Random();
        private readonly Page _page;
        private readonly Collect _collect;
        private readonly IUserDialogs _userDialogs;
        private string _searchText;
        private bool _isShuffled;

        public CardsViewModel(Page page, Collect collect, IUserDialogs userDialogs)
        {
            _page = page;
            _collect = collect;
            _userDialogs = userDialogs;
            // The page title follows the collection name from the start, and EditCollect keeps it
            // in step.
            _page.Title = collect.Name;
            // Any add, remove or clear raises IsNewPage, including the removals the edit popup
            // makes on this same collection.
            Cards.CollectionChanged += (s, e) => OnPropertyChanged(nameof(IsNewPage));
        }

        public ObservableCollection<CardViewModel> Cards { get; } = new ObservableCollection<CardViewModel>();

        // True while the list shows no card, so the page shows its background hint.
        public bool IsNewPage => Cards.Count == 0;

        public string SortText => _isShuffled ? AppStrings.SortShuffle : AppStrings.SortAlphabet;

        /// <summary>
        /// Shows the collection's cards that hold the search text, in the order chosen.
        /// </summary>
        public async Task LoadCards()
        {
            var cards = await CollectCards();
            var found = cards.Where(c => CollectViewModel.Contains(c.NameFront, _searchText) || CollectViewModel.Contains(c.NameBack, _searchText));
            // A fresh random key per card gives a shuffle; for example, keys 7, 2 and 5 for cards
            // A, B and C show B, C, A. Alphabetical order uses the question only and ignores case.
            found = _isShuffled
                ? found.OrderBy(c => _random.Next())
                : found.OrderBy(c => c.NameFront, StringComparer.CurrentCultureIgnoreCase);
            // Clear comes after the awaited read, so the old list stays shown while the database
            // is queried.
            Cards.Clear();
            foreach (var card in found)
            {
                Cards.Add(new CardViewModel(card));
            }
        }

        /// <summary>
        /// All of the collection's cards as they are stored.
        /// </summary>
        private Task<List<Card>> CollectCards()
        {
            return App.DataBase.Cards.Where(c => c.CollectId == _collect.Id).ToListAsync();
        }

        public Command PerformSearch => new Command(async text =>
        {
            _searchText = (string)text;
            await LoadCards();
        });

        public Command SortCommand => new Command(async () =>
        {
            // Each tap switches between the two orders, and SortText is raised so the button label
            // follows.
            _isShuffled = !_isShuffled;
            OnPropertyChanged(nameof(SortText));
            await LoadCards();
        });

        public Command FlipCommand => new Command(card => ((CardViewModel)card).IsFlipped = !((CardViewModel)card).IsFlipped);

        public Command InfoCardCommand => new Command(async item =>
        {
            var card = ((CardViewModel)item).Card;
            // CardInfo is filled with the pack, the count of known answers and the next due date,
            // in that order.
            await _userDialogs.AlertAsync(string.Format(AppStrings.CardInfo, card.NumberPack, card.HowMany, card.DateRepeat), AppStrings.CardSwipeInformation, AppStrings.Ok);
        });

        public Command Delete => new Command(async item =>
        {
            var card = (CardViewModel)item;
            // The row goes first, then the list item, so a delete that throws leaves the item
            // shown.
            await App.DataBase.Connection.DeleteAsync(card.Card);
            Cards.Remove(card);
        });

        public Command TranslateCardCommand => new Command(async item =>
        {
            // AddReverse returns null when the collection already holds the swapped card, so no
            // second copy is made.
            var reverse = await App.DataBase.AddReverse(((CardViewModel)item).Card);
            if (reverse == null)
            {
                await _userDialogs.AlertAsync(AppStrings.CardReverseExists, AppStrings.CardSwipeReverse, AppStrings.Ok);
                return;
            }
            // The reverse is appended at the end, without re-sorting or checking it against the
            // search text.
            Cards.Add(new CardViewModel(reverse));
        });

        public Command EditCollect => new Command(async () =>
        {
            var result = await _userDialogs.PromptAsync(AppStrings.CollectName, AppStrings.CardSwipeEdit, AppStrings.Save, AppStrings.Cancel, _collect.Name);
            if (!result.Ok || string.IsNullOrWhiteSpace(result.Text))
            {
                return;
            }
            // The name is trimmed the same way as when a collection is created.
            _collect.Name = result.Text.Trim();
            await App.DataBase.Connection.UpdateAsync(_collect);
            _page.Title = _collect.Name;
        });

        public Command DeleteCollect => new Command(async () =>
        {
            if (!await _userDialogs.ConfirmAsync(AppStrings.CollectDeleteQuestion, _collect.Name, AppStrings.CardSwipeDelete, AppStrings.Cancel))
            {
                return;
            }
            // The collection's cards go first, then the collection row, then the page closes;
            // CollectViewModel reloads its list when it reappears.
            await App.DataBase.Cards.DeleteAsync(c => c.CollectId == _collect.Id);
            await App.DataBase.Connection.DeleteAsync(_collect);
            await _page.Navigation.PopAsync();
        });

        public Command ProgressCommand => new Command(async () =>
        {
            // Reads the stored cards afresh, so the progress page covers the whole collection and
            // not only the cards the search shows.
            var cards = await CollectCards();
            await _page.Navigation.PushAsync(new InfoCollection(new ObservableCollection<CardViewModel>(cards.Select(c => new CardViewModel(c)))));
        });

        public Command GoToCreateCards => new Command(async () => await PopupNavigation.Instance.PushAsync(new CreateCards(Cards, _collect.Id)));

        public Command EditCardCommand => new Command(async card => await PopupNavigation.Instance.PushAsync(new CardEditPage(Cards, (CardViewModel)card)));

        public Command ImportFileCommand => new Command(async () => await _page.Navigation.PushAsync(new ImportFilePage(_collect, Cards)));

        /// <summary>
        /// Writes the cards in the import format into a file named after the collection, with the
        /// characters a file name can't hold replaced, and shares it.
        /// </summary>
        public Command ShareCommand => new Command(async () =>
        {
            var cards = await CollectCards();
            // A name such as "A/B", on a platform where '/' is invalid in file names, becomes
            // "A_B.csv" in the cache directory.
            string path = Path.Combine(FileSystem.CacheDirectory, string.Join("_", _collect.Name.Split(Path.GetInvalidFileNameChars())) + ".csv");
            // Overwrites any earlier file with the same name.
            File.WriteAllText(path, Tools.CardFile.Write(cards));
            await Share.RequestAsync(new ShareFileRequest(_collect.Name, new ShareFile(path)));
        });
    }
}

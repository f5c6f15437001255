/*
 * Lets the user pick a .csv or .txt file and parses it with CardFile.Read. The cards are stored in
 * the given collection, or in a new one created for them. Each card takes that collection's Id,
 * all are inserted together, and they are added to the page's list when one was given. A toast
 * then reports how many were imported and the page is popped.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Acr.UserDialogs;
using MemoryCard.Db.Models;
using MemoryCard.Resources.Localization;
using MemoryCard.Tools;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    /// <summary>
    /// Reads a card file into the given collection and list, or, when none is given, into a new
    /// collection named after the file.
    /// </summary>
    public class ImportFileViewModel : CollectionViews.ViewModelBase
    {
        private readonly Page _page;
        private readonly IUserDialogs _userDialogs;
        private readonly Collect _collection;
        private readonly ObservableCollection<CardViewModel> _cards;

        public ImportFileViewModel(Page page, IUserDialogs userDialogs, Collect collection, ObservableCollection<CardViewModel> cards)
        {
            _page = page;
            _userDialogs = userDialogs;
            _collection = collection;
            _cards = cards;
        }

        public Command ImportCSV => new Command(async () =>
        {
            var file = await FilePicker.PickAsync();
            if (file == null)
            {
                return;
            }
            // The extension is lowercased so that .CSV and .TXT match too. Any other extension
            // leaves the list empty and ends at the format alert below.
            string ext = Path.GetExtension(file.FileName).ToLowerInvariant();
            var cards = new List<Card>();
            if (ext == ".csv" || ext == ".txt")
            {
                using (var reader = new StreamReader(await file.OpenReadAsync()))
                {
                    cards = CardFile.Read(await reader.ReadToEndAsync());
                }
            }
            // An unsupported file and a file that yields no cards both reach this alert, and
            // nothing is written to the database.
            if (cards.Count == 0)
            {
                await _userDialogs.AlertAsync(AppStrings.ImportFileFormat, AppStrings.ImportFileIncorrect, AppStrings.Ok);
                return;
            }

            var collection = _collection;
            if (collection == null)
            {
                collection = new Collect { Name = Path.GetFileNameWithoutExtension(file.FileName) };
                // The collection is inserted first because the loop below copies collection.Id
                // into every card.
                await App.DataBase.Connection.InsertAsync(collection);
            }
            foreach (var card in cards)
            {
                card.CollectId = collection.Id;
            }
            await App.DataBase.Connection.InsertAllAsync(cards);
            foreach (var card in cards)
            {
                // When no list was given, the cards go only to the database.
                _cards?.Add(new CardViewModel(card));
            }
            _userDialogs.Toast(string.Format(AppStrings.ImportedCards, cards.Count));
            await _page.Navigation.PopAsync();
        });
    }
}

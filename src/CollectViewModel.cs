/*
 * Keeps the collection list of CollectPage. OnAppearing loads every stored Collect into _collects,
 * and Show rebuilds the bound Collections from that list, keeping only the names that hold the
 * current search text. Creating a collection inserts it into the database and appends it to
 * _collects, so the list stays in step without a reload. Toggling a collection's active flag
 * writes it straight back, and tapping a collection opens CardsPage with its own CardsViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Acr.UserDialogs;
using CollectionViews;
using MemoryCard.Db.Models;
using MemoryCard.Resources.Localization;
using MemoryCard.Settings;
using MemoryCard.ViewModels;
using Xamarin.Forms;

namespace MemoryCard
{
    public class CollectViewModel : ViewModelBase
    {
        private readonly Page _page;
        private readonly IUserDialogs _userDialogs;
        /// <summary>
        /// Starts empty so isNewPage and Show work before the load in OnAppearing finishes.
        /// </summary>
        private List<Collect> _collects = new List<Collect>();
        private string _searchText;

        public CollectViewModel(Page page, IUserDialogs userDialogs)
        {
            _page = page;
            _userDialogs = userDialogs;
        }

        public ObservableCollection<CollectItemViewModel> Collections { get; } = new ObservableCollection<CollectItemViewModel>();

        // True while there is no collection, so the page shows its background hint.
        public bool isNewPage => _collects.Count == 0;

        public double FontSize => FontSizeSettings.FontSize;

        public async void OnAppearing()
        {
            // Reloads from the database each time the page appears, so a collection deleted from
            // CardsPage disappears here.
            _collects = await App.DataBase.Collections.ToListAsync();
            // FontSize reads the stored setting on each get, so raising it lets bindings pick up a
            // size changed elsewhere.
            OnPropertyChanged(nameof(FontSize));
            Show();
        }

        public Command PerformSearch => new Command(text =>
        {
            // The search is kept so that later calls to Show, after a create or a reload, still
            // filter by it.
            _searchText = (string)text;
            Show();
        });

        public Command CreateCollectCommand => new Command(async () =>
        {
            var result = await _userDialogs.PromptAsync(AppStrings.CollectName, AppStrings.CollectAdd, AppStrings.Save, AppStrings.Cancel);
            // A cancelled prompt or a blank name saves nothing.
            if (!result.Ok || string.IsNullOrWhiteSpace(result.Text))
            {
                return;
            }
            var collect = new Collect { Name = result.Text.Trim() };
            await App.DataBase.Connection.InsertAsync(collect);
            _collects.Add(collect);
            Show();
        });

        public Command ActiveCardsCommand => new Command(async item =>
        {
            var collect = (CollectItemViewModel)item;
            // Both the item view model and its Collect are flipped, so the icon and the stored row
            // agree.
            collect.IsActive = !collect.IsActive;
            collect.Collect.IsActive = collect.IsActive;
            await App.DataBase.Connection.UpdateAsync(collect.Collect);
        });

        public Command GetIndexCommand => new Command(async item =>
        {
            var page = new CardsPage();
            var viewModel = new CardsViewModel(page, ((CollectItemViewModel)item).Collect, _userDialogs);
            page.BindingContext = viewModel;
            await _page.Navigation.PushAsync(page);
        });

        private void Show()
        {
            // Clearing and re-adding means every item view model is new after each search or load.
            Collections.Clear();
            foreach (var collect in _collects.Where(c => Contains(c.Name, _searchText)))
            {
                Collections.Add(new CollectItemViewModel(collect));
            }
            // Raised after every rebuild, since _collects may have gone from empty to non-empty.
            OnPropertyChanged(nameof(isNewPage));
        }

        /// <summary>
        /// Whether the text holds the search, whatever the case; an empty search matches all.
        /// </summary>
        public static bool Contains(string text, string search)
        {
            // For example, Contains("Verbs", "ERB") is true. A null text counts as empty, so it
            // matches only an empty search.
            return string.IsNullOrEmpty(search) || (text ?? "").IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}

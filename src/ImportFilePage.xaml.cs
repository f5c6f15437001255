/*
 * Loads the page's XAML, then makes a view model the page's binding source.
 */
using Acr.UserDialogs;
using MemoryCard.Db.Models;
using MemoryCard.ViewModels;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImportFilePage : ContentPage
    {
        ImportFileViewModel _viewModel;

        public ImportFilePage(Collect collection = null, ObservableCollection<CardViewModel> cards = null)
        {
            InitializeComponent();

            // Collection and cards default to null and pass through as given, alongside the shared
            // dialog instance.
            _viewModel = new ImportFileViewModel(this, UserDialogs.Instance, collection, cards);
            BindingContext = _viewModel;
        }
    }
}

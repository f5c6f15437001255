/*
 * Shows a page whose XAML bindings read from an InfoCollectionViewModel built over the given card
 * collection.
 */
using MemoryCard.Resources.Localization;
using MemoryCard.ViewModels;
using Microcharts;
using SkiaSharp;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoCollection : ContentPage
    {
        InfoCollectionViewModel _viewModel;
        public InfoCollection(ObservableCollection<CardViewModel> cards)
        {
            InitializeComponent();
            _viewModel = new InfoCollectionViewModel(cards);
            // Bindings declared in the XAML resolve against this view model from here on.
            BindingContext = _viewModel;
        }
        
    }
}

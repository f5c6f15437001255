/*
 * Page code-behind that loads its compiled XAML, then binds it to a view model built from the
 * caller's card collection, a collection id and the shared dialog service.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms.Xaml;
using MemoryCard.Resources.Localization;
using MemoryCard.ViewModels;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateCards
    {
        public CreateCards(ObservableCollection<CardViewModel> Cards, long collectId)
        {
            InitializeComponent();
            BindingContext = new CreateCardViewModel(Cards, collectId, Acr.UserDialogs.UserDialogs.Instance);
        }
    }
}

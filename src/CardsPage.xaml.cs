using Xamarin.Forms;

namespace MemoryCard
{
    public partial class CardsPage : ContentPage
	{
        /// <summary>
        /// Every toolbar command and list binding resolves against
        /// the BindingContext set elsewhere.
        /// </summary>
        public CardsPage()
        {
            // Must run first so the named elements searchBar and CardsListView exist.
            InitializeComponent();
            CardsListView.ItemTemplate = CreateCardTemplate();
        }

        protected override async void OnAppearing()
        {
            // Each appearance shows the cards as they are stored by then.
            await ((ViewModels.CardsViewModel)BindingContext).LoadCards();
        }
    }
}

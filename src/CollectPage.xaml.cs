/*
 * Builds the collect screen by creating its view model with this page and the shared dialog
 * service, binding it, and forwarding page appearances.
 */
using Acr.UserDialogs;
using Xamarin.Forms;

namespace MemoryCard
{
    public partial class CollectPage : ContentPage
    {
        CollectViewModel _viewModel;
        
        public CollectPage()
        {
            InitializeComponent();
            
            _viewModel = new CollectViewModel(this, UserDialogs.Instance);
            
            BindingContext = _viewModel;
            
        }

        protected override void OnAppearing()
        {
            // Xamarin.Forms calls this each time the page is shown, not only the first time.
            _viewModel.OnAppearing();
        }
    }
}

/*
 * Binds the study page to one StudyViewModel made in the constructor and hands each appearance to
 * it.
 */
using MemoryCard.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudyPage : ContentPage
    {
        /// <summary>
        /// Kept for the page's lifetime, so each appearance reuses the same view model.
        /// </summary>
        StudyViewModel _viewModel;

        public StudyPage()
        {
            InitializeComponent();
            _viewModel = new StudyViewModel();
            BindingContext = _viewModel;
        }

        protected override void OnAppearing()
        {
            // Each appearance takes the cards due by then.
            _viewModel.OnAppearing();
        }
    }
}

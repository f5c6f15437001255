/*
 * Builds the compiled XAML page and binds it to an author view model.
 */
using MemoryCard.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthorScreenPage : ContentPage
    {
        public AuthorScreenPage()
        {
            InitializeComponent();

            // Each new page gets its own view model instance.
            BindingContext = new AuthorViewModel();
        }
    }
}

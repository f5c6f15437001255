/*
 * Builds the compiled XAML page and binds it to an instruction view model.
 */
using MemoryCard.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstructionPage : ContentPage
    {
        public InstructionPage()
        {
            InitializeComponent();
            // A fresh view model per page, so page instances share no state through it.
            BindingContext = new InstructionViewModel();

        }
    }
}

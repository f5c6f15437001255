/*
 * A popup page that binds its XAML to a view model which receives a reference to the page itself.
 */
using Rg.Plugins.Popup.Pages;
using MemoryCard.ViewModels;

namespace MemoryCard
{
    public partial class InstructionFirstOpenPage : PopupPage
    {
        InstructionViewModelFirstOpen _viewModel;

        public InstructionFirstOpenPage()
        {
            InitializeComponent();
            _viewModel = new InstructionViewModelFirstOpen(this);
            // Bindings in the XAML loaded by InitializeComponent read from this view model.
            BindingContext = _viewModel;
        }
    }
}

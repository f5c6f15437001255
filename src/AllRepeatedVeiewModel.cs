/*
 * Holds the tabbed page handed in by the popup and exposes a bindable text property and a back
 * command that closes the popup and returns to the first tab.
 */
using CollectionViews;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace MemoryCard
{
    public class AllRepeatedVeiewModel : ViewModelBase
    {
        private TabbedPage _tabbedPage;

        private string _textRepeated;
        public string TextRepeated
        {
            get => _textRepeated;
            set => SetProperty(ref _textRepeated, value);
        }
        //Кнопка возврат в на главную
        public Command ButtonBack
        {
            // A new Command is built on every read of this property.
            get => new Command(async () =>
            {
                await PopupNavigation.Instance.PopAsync(true);

                // Runs after the popup is removed; indexing Children[0] needs the tabbed page to
                // have at least one tab.
                _tabbedPage.CurrentPage = _tabbedPage.Children[0];
            });
        }
        public AllRepeatedVeiewModel(TabbedPage tabbedPage)
        {
            _tabbedPage = tabbedPage;
        }
    }
}

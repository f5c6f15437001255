using MemoryCard.Db.Models;

namespace MemoryCard.ViewModels
{
    /// <summary>
    /// A collection as CollectPage shows it; IsActive picks which eye icon shows.
    /// </summary>
    public class CollectItemViewModel : CollectionViews.ViewModelBase
    {
        private bool _isActive;

        public CollectItemViewModel(Collect collect)
        {
            Collect = collect;
            _isActive = collect.IsActive;
        }

        public Collect Collect { get; }

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }
    }
}

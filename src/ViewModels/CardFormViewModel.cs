using System.Threading.Tasks;
using Acr.UserDialogs;
using MemoryCard.Resources.Localization;
using MemoryCard.Settings;
using Xamarin.Forms;

namespace MemoryCard.ViewModels
{
    /// <summary>
    /// What the create and edit popups share: the card's sides, their pictures and the checks.
    /// </summary>
    public abstract class CardFormViewModel : CollectionViews.ViewModelBase
    {
        private readonly IUserDialogs _userDialogs;
        private string _nameFront;
        private string _nameBack;
        private string _pathPictureFront;
        private string _pathPictureBack;
        private string _alreadyCreate;
        private bool _isVisible;

        protected CardFormViewModel(IUserDialogs userDialogs)
        {
            _userDialogs = userDialogs;
        }

        public string NameFront
        {
            get => _nameFront;
            set => SetProperty(ref _nameFront, value);
        }

        public string NameBack
        {
            get => _nameBack;
            set => SetProperty(ref _nameBack, value);
        }

        public string PathPictureFront
        {
            get => _pathPictureFront;
            set
            {
                SetProperty(ref _pathPictureFront, value);
                OnPropertyChanged(nameof(IsVisiblePathPictureFront));
            }
        }

        public string PathPictureBack
        {
            get => _pathPictureBack;
            set
            {
                SetProperty(ref _pathPictureBack, value);
                OnPropertyChanged(nameof(IsVisiblePathPictureBack));
            }
        }

        public bool IsVisiblePathPictureFront => !string.IsNullOrEmpty(PathPictureFront);

        public bool IsVisiblePathPictureBack => !string.IsNullOrEmpty(PathPictureBack);

        // The error under the sides; IsVisible shows it.
        public string AlreadyCreate
        {
            get => _alreadyCreate;
            set => SetProperty(ref _alreadyCreate, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public Command LoadPhotoFrontCommand => new Command(async () => PathPictureFront = await LoadPhoto() ?? PathPictureFront);

        public Command LoadPhotoBackCommand => new Command(async () => PathPictureBack = await LoadPhoto() ?? PathPictureBack);

        public Command DeleteFrontImageCommand => new Command(() => PathPictureFront = null);

        public Command DeleteBackImageCommand => new Command(() => PathPictureBack = null);

        /// <summary>
        /// Offers the add-photo function until it is bought, then picks a photo and copies it
        /// into the app; null when nothing results.
        /// </summary>
        private async Task<string> LoadPhoto()
        {
            if (!BuyFunctionSettings.IsBuyAddPhoto)
            {
                if (!await _userDialogs.ConfirmAsync(AppStrings.BuyAddPhotoQuestion, AppStrings.BuyAddPhotoTitle, AppStrings.Yes, AppStrings.No)
                    || !await BuyFunction.Buy(BuyFunction.buyFunctionAddPhotoId))
                {
                    return null;
                }
                BuyFunctionSettings.IsBuyAddPhoto = true;
            }
            string path = await ImageManager.GetPath();
            return path == null ? null : ImageManager.GetPathToPrivateDirectory(path);
        }

        /// <summary>
        /// Each side needs a text or a picture, and the collection may not hold the card yet (the
        /// card with the id exceptId aside); otherwise the error shows and false is returned.
        /// </summary>
        protected async Task<bool> CheckCard(long collectId, long exceptId)
        {
            if ((string.IsNullOrWhiteSpace(NameFront) && !IsVisiblePathPictureFront)
                || (string.IsNullOrWhiteSpace(NameBack) && !IsVisiblePathPictureBack))
            {
                AlreadyCreate = AppStrings.CardEmptySide;
            }
            else if (await App.DataBase.HasCard(collectId, NameFront, NameBack, exceptId))
            {
                AlreadyCreate = AppStrings.CardAlreadyExists;
            }
            else
            {
                IsVisible = false;
                return true;
            }
            IsVisible = true;
            return false;
        }
    }
}

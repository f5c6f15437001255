/*
 * Builds in code the list-cell template used for cards. Each cell is a swipe view: tapping it
 * flips the card, one swipe action sits on the left and three on the right, and its content is a
 * flip view holding a front and a back card side. Every command is bound through CardsListView's
 * BindingContext and receives the row's own item as its parameter, so page-level commands know
 * which card was acted on. Colors, styles and the converter come from FindResource, which looks in
 * the page's Resources before the application's. CreateCardTemplate is the entry point, and the
 * other methods are reached through CreateCardCell.
 */
using MemoryCard.Models;
using MemoryCard.Resources.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardsPage : ContentPage
    {
        /// <summary>
        /// The factory method is passed rather than a built cell, so the template calls
        /// CreateCardCell for each cell it creates instead of sharing one view tree.
        /// </summary>
        private DataTemplate CreateCardTemplate()
        {
            return new DataTemplate(CreateCardCell);
        }

        private ViewCell CreateCardCell()
        {
            var swipeView = new SwipeView();
            // Uses the same light and dark hex pair as the card content grid, so the area around
            // the card matches its background in both themes.
            swipeView.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromHex("#FDF8F3"), Color.FromHex("#44494F"));

            var flipTap = new TapGestureRecognizer();
            // A cell's BindingContext is its card item, not the page's view model, so the path
            // reaches the command through CardsListView's BindingContext; the "." binding on the
            // next line passes the item itself as the parameter.
            flipTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.FlipCommand", source: CardsListView));
            flipTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            swipeView.GestureRecognizers.Add(flipTap);

            swipeView.LeftItems.Add(CreateInfoItem());
            swipeView.RightItems.Add(CreateDeleteItem());
            swipeView.RightItems.Add(CreateTranslateItem());
            swipeView.RightItems.Add(CreateEditItem());

            swipeView.Content = CreateCardContent();

            return new ViewCell { View = swipeView };
        }

        private SwipeItemView CreateInfoItem()
        {
            var icon = CreateSwipeIcon("info.png");
            CompressedLayout.SetIsHeadless(icon, false);

            var captions = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center };
            captions.Children.Add(CreateCaptionLabel(AppStrings.CardSwipeInformation, LayoutOptions.Start));

            // The info action is 80 units wide, while the other three actions use 70.
            return CreateSwipeItem("BindingContext.InfoCardCommand", "GreenColorLight", "GreenColorDark", 80, CreateSwipeItemGrid(icon, captions));
        }

        private SwipeItemView CreateDeleteItem()
        {
            var caption = CreateCaptionLabel(AppStrings.CardSwipeDelete, LayoutOptions.Center);

            return CreateSwipeItem("BindingContext.Delete", "RedColorLight", "RedColorDark", 70, CreateSwipeItemGrid(CreateSwipeIcon("deletecardbutton.png"), caption));
        }

        private SwipeItemView CreateTranslateItem()
        {
            var captions = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center };
            captions.Children.Add(CreateCaptionLabel(AppStrings.CardSwipeReverse, LayoutOptions.Start));
            captions.Children.Add(CreateCaptionLabel(AppStrings.CardSwipeTranslation, LayoutOptions.Start));

            // Two caption lines are stacked, so each label is Start-aligned inside a vertically
            // centered StackLayout rather than centered on its own.
            return CreateSwipeItem("BindingContext.TranslateCardCommand", "GreenColorLight", "GreenColorDark", 70, CreateSwipeItemGrid(CreateSwipeIcon("translatecard.png"), captions));
        }

        private SwipeItemView CreateEditItem()
        {
            var caption = CreateCaptionLabel(AppStrings.CardSwipeEdit, LayoutOptions.Center);
            // Only the edit caption gets a horizontal margin of 10 on each side.
            caption.Margin = new Thickness(10, 0);

            return CreateSwipeItem("BindingContext.EditCardCommand", "GrayColorLight", "GrayColorDark", 70, CreateSwipeItemGrid(CreateSwipeIcon("editcard.png"), caption));
        }

        /// <summary>
        /// Shared builder for every swipe action: the width is fixed, there is a margin of 5 on all
        /// sides, the light and dark backgrounds come from resource keys, and the command path is
        /// resolved against CardsListView with the row item as parameter.
        /// </summary>
        private SwipeItemView CreateSwipeItem(string commandPath, string lightColorKey, string darkColorKey, double width, View content)
        {
            var item = new SwipeItemView
            {
                WidthRequest = width,
                Margin = new Thickness(5),
                Content = content
            };
            // The keys must resolve to Color values, because SetThemeColor casts whatever
            // FindResource returns.
            SetThemeColor(item, VisualElement.BackgroundColorProperty, lightColorKey, darkColorKey);
            item.SetBinding(SwipeItemView.CommandProperty, new Binding(commandPath, source: CardsListView));
            item.SetBinding(SwipeItemView.CommandParameterProperty, new Binding("."));
            return item;
        }

        /// <summary>
        /// The two star rows split the leftover height equally above and below the two auto rows,
        /// which centers icon and caption as a pair. For example, in a 100-unit item with a 24-unit
        /// icon and a 16-unit caption, 60 units remain, giving 30 above and 30 below.
        /// </summary>
        private static Grid CreateSwipeItemGrid(Image icon, View caption)
        {
            var grid = new Grid { RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            Grid.SetRow(icon, 1);
            grid.Children.Add(icon);

            Grid.SetRow(caption, 2);
            grid.Children.Add(caption);

            return grid;
        }

        private static Image CreateSwipeIcon(string source)
        {
            return new Image
            {
                Source = source,
                HeightRequest = 24,
                WidthRequest = 24,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Captions use the platform's Caption named font size in white, so they rely on the
        /// colored swipe background for contrast.
        /// </summary>
        private static Label CreateCaptionLabel(string text, LayoutOptions verticalOptions)
        {
            return new Label
            {
                Text = text,
                FontSize = Device.GetNamedSize(NamedSize.Caption, typeof(Label)),
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = verticalOptions
            };
        }

        private View CreateCardContent()
        {
            var grid = new Grid();
            grid.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.FromHex("#FDF8F3"), Color.FromHex("#44494F"));

            var flipView = new Controls.XFFlipView.XFFlipView();
            // IsFlipped is read from the card item, so flipping happens when FlipCommand changes
            // that property rather than on the tap itself.
            flipView.SetBinding(Controls.XFFlipView.XFFlipView.IsFlippedProperty, "IsFlipped");
            flipView.SetValue(Controls.XFFlipView.XFFlipView.FrontViewProperty,
                CreateCardSide("FrontFrame", "IsPictureFront", "PathPictureFront", "Card.NameFront", "FrontLabel", false));
            // Both sides come from one builder, and the last argument is true only for the back
            // side.
            flipView.SetValue(Controls.XFFlipView.XFFlipView.BackViewProperty,
                CreateCardSide("BackFrame", "IsPictureBack", "PathPictureBack", "Card.NameBack", "BackLabel", true));

            grid.Children.Add(flipView);
            return grid;
        }

        /// <summary>
        /// Binding paths are relative to the row's card item. The side is a rounded frame with a
        /// two-row grid: the picture goes in row 0 and the name label in row 1.
        /// </summary>
        private Frame CreateCardSide(string frameStyleKey, string isPicturePath, string picturePath, string namePath, string labelStyleKey, bool bindPictureVisibilityToPath)
        {
            var sideFrame = new Frame
            {
                Style = (Style)FindResource(frameStyleKey),
                CornerRadius = 30,
                Padding = new Thickness(8),
                Margin = new Thickness(16, 8)
            };
            Grid.SetRow(sideFrame, 0);

            var grid = new Grid { RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var pictureFrame = new Frame
            {
                Padding = new Thickness(0),
                Margin = new Thickness(6),
                CornerRadius = 20,
                HeightRequest = 200
            };
            // When isPicturePath is false the whole picture frame is hidden; otherwise it asks for
            // 200 units of height.
            pictureFrame.SetBinding(VisualElement.IsVisibleProperty, isPicturePath);

            var picture = new FFImageLoading.Forms.CachedImage
            {
                LoadingPlaceholder = "loading",
                ErrorPlaceholder = "notfound",
                DownsampleToViewSize = true,
                Aspect = Aspect.AspectFit
            };
            // Only the back side also binds the image's own IsVisible to the picture path value.
            if (bindPictureVisibilityToPath)
            {
                picture.SetBinding(VisualElement.IsVisibleProperty, picturePath);
            }
            // CachedImage shows the "loading" placeholder while the source loads and "notfound" if
            // it fails, and it decodes at the view's size rather than the file's.
            picture.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, picturePath);

            pictureFrame.Content = picture;
            grid.Children.Add(pictureFrame);

            var nameLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(5)
            };
            nameLabel.SetBinding(Label.TextProperty, namePath);
            // Visibility comes from running the name value through the NullToVisibleConverter
            // resource, so the label's row can disappear for a card without that name.
            nameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(namePath, converter: (IValueConverter)FindResource("NullToVisibleConverter")));
            // FontSize is read from the card item, so each card can carry its own text size.
            nameLabel.SetBinding(Label.FontSizeProperty, "FontSize");
            nameLabel.Style = (Style)FindResource(labelStyleKey);
            Grid.SetRow(nameLabel, 1);
            grid.Children.Add(nameLabel);

            sideFrame.Content = grid;
            return sideFrame;
        }

        private void SetThemeColor(BindableObject target, BindableProperty property, string lightKey, string darkKey)
        {
            target.SetAppThemeColor(property, (Color)FindResource(lightKey), (Color)FindResource(darkKey));
        }

        /// <summary>
        /// Page resources take precedence over application resources with the same key; the null
        /// check covers a page without a dictionary, which falls through to the application lookup.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}

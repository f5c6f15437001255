// Stands in for Xamarin.Forms.Platform.Android's platform services, ticker and system resources.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    sealed class PhonePlatform : IPlatformServices
    {
        public bool IsInvokeRequired => Thread.CurrentThread != PhoneHost.Ui.Thread;

        /// <summary>
        /// Always Light here, whereas Android follows the system's theme setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => PhoneHost.Ui.Post(state => action(), null);

        public Ticker CreateTicker() => new PhoneTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default:
                    return typeof(InputView).IsAssignableFrom(targetElementType) || typeof(SearchBar).IsAssignableFrom(targetElementType) ? 18 : 14;
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 18;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                case NamedSize.Subtitle:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                default:
                    throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Delay(interval).ContinueWith(delay => BeginInvokeOnMainThread(() =>
            {
                if (callback())
                    StartTimer(interval, callback);
            }), TaskScheduler.Default);
        }

        /// <summary>
        /// Measures nothing: every view gets an empty size request, whereas Android measures the
        /// native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        /// <summary>
        /// Gives null, whereas Android returns the app's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => null;

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        /// <summary>
        /// Throws here, whereas Android opens the link in another app.
        /// </summary>
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();
    }

    // Ticks every 16 ms on the UI thread while Xamarin.Forms animates.
    sealed class PhoneTicker : Ticker
    {
        int _run;

        /// <summary>
        /// Each enable or disable bumps _run, so a tick loop started earlier sees a different run
        /// number and stops.
        /// </summary>
        protected override void EnableTimer() => Tick(++_run);

        protected override void DisableTimer() => _run++;

        void Tick(int run)
        {
            Task.Delay(16).ContinueWith(delay => PhoneHost.Ui.Post(state =>
            {
                if (run != _run)
                    return;
                SendSignals();
                Tick(run);
            }, null), TaskScheduler.Default);
        }
    }

    sealed class PhoneResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(22),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(18),
                [Device.Styles.BodyStyleKey] = new Style(typeof(Label)),
                [Device.Styles.CaptionStyleKey] = LabelStyle(14),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(16),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14),
            };
        }

        static Style LabelStyle(double fontSize)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }
    }
}

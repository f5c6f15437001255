// Stands in for the Android phone that hosts the app: starts it, runs its UI thread and shows its pages.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public static class PhoneHost
    {
        static bool _platformReady;
        static Page _shown;

        internal static UiThread Ui { get; private set; }

        // The page on screen: the top modal page, else the main page; a tabbed page shows its current tab
        // and a navigation page its current page.
        public static Page ScreenPage
        {
            get
            {
                Page page = Application.Current?.MainPage;
                if (page == null)
                    return null;
                IReadOnlyList<Page> modals = page.Navigation.ModalStack;
                if (modals.Count > 0)
                    page = modals[modals.Count - 1];
                if (page is TabbedPage tabs && tabs.CurrentPage != null)
                    page = tabs.CurrentPage;
                if (page is NavigationPage navigation && navigation.CurrentPage != null)
                    page = navigation.CurrentPage;
                return page;
            }
        }

        public static MemoryCard.App Start()
        {
            // A phone always has the app's data folder, where the app keeps its database.
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            if (!_platformReady)
            {
                _platformReady = true;
                Device.PlatformServices = new PhonePlatform();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, PhoneResources>();
                Dialogs.Subscribe();
            }
            Ui = new UiThread();
            _shown = null;
            MemoryCard.App app = null;
            Run(() =>
            {
                app = new MemoryCard.App();
                app.SendStart();
            });
            return app;
        }

        public static void Run(Action action)
        {
            Ui.Post(state => action(), null);
            RunUntilIdle();
        }

        public static void RunUntilIdle() => Ui.Pump(ShowScreenPage);

        public static string Describe()
        {
            var lines = new List<string>();
            if (Application.Current?.MainPage is TabbedPage tabs)
                lines.Add("Tabs: " + string.Join(" | ", tabs.Children.Select(tab => tab == tabs.CurrentPage ? "[" + tab.Title + "]" : tab.Title)));
            Page page = ScreenPage;
            if (page != null)
            {
                string title = string.IsNullOrEmpty(page.Title)
                    ? ((IElementController)page).Descendants().OfType<Label>().FirstOrDefault()?.Text
                    : page.Title;
                lines.Add("Screen: " + page.GetType().Name + (string.IsNullOrEmpty(title) ? "" : ": " + title));
            }
            return string.Join(Environment.NewLine, lines);
        }

        // As a renderer does: the shown page and those holding it become platform enabled (which lets their
        // dialogs show), the page that left gets Disappearing and the shown one Appearing.
        static void ShowScreenPage()
        {
            Page page;
            while ((page = ScreenPage) != _shown)
            {
                Page gone = _shown;
                _shown = page;
                if (page != null)
                {
                    Application.Current.MainPage.IsPlatformEnabled = true;
                    for (Element holder = page; holder is Page; holder = holder.Parent)
                        ((Page)holder).IsPlatformEnabled = true;
                }
                gone?.SendDisappearing();
                page?.SendAppearing();
            }
        }
    }
}

using Xamarin.Forms;

namespace MemoryCard
{
    /// <summary>
    /// The app's tabs, each page on a navigation of its own.
    /// </summary>
    public class MainPage : TabbedPage
    {
        public MainPage()
        {
            Children.Add(Tab(new CollectPage()));
            Children.Add(Tab(new StudyPage()));
            Children.Add(Tab(new ImportPage()));
            Children.Add(Tab(new MenuPage()));
        }

        private static NavigationPage Tab(Page page)
        {
            return new NavigationPage(page) { Title = page.Title, IconImageSource = page.IconImageSource };
        }
    }
}

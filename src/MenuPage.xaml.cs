using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MemoryCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        public MenuPage()
        {
            InitializeComponent();
            BindingContext = this;
        }

        // Opens a new page of the button's type on the tab's navigation.
        public Command OpenCommand => new Command(async type => await Navigation.PushAsync((Page)Activator.CreateInstance((Type)type)));
    }
}

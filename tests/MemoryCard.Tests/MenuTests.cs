/*
 * Opens the menu tab and checks its pages. Each page type opens through OpenCommand, and the font
 * size chosen in settings reaches the cards and collections views. The instruction credit opens an
 * address, and the coffee purchase thanks the user only once PaidBilling is in place.
 */
using System;
using System.Linq;
using MemoryCard.Resources.Localization;
using MemoryCard.ViewModels;
using Phone;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xunit;

namespace MemoryCard.Tests
{
    public class MenuTests : AppTest
    {
        private static MenuPage OpenMenuTab()
        {
            StartOnTab(3);
            return (MenuPage)Screen;
        }

        [Fact]
        public void EachMenuPageOpens()
        {
            AddCollection("Words");
            var menu = OpenMenuTab();

            foreach (var type in new[] { typeof(FontSizeSettingPage), typeof(InstructionPage), typeof(AboutAppPage), typeof(AuthorScreenPage) })
            {
                // Popping after each page returns to the menu, so the next type opens from the
                // same place.
                Execute(menu.OpenCommand, type);
                Assert.IsType(type, Screen);
                PhoneHost.Run(() => Screen.Navigation.PopAsync());
            }
        }

        [Fact]
        public void FontSizeShowsOnCardsAndCollectionsAfterARestart()
        {
            var collect = AddCollection("Words", "cat;Katze");
            Execute(OpenMenuTab().OpenCommand, typeof(FontSizeSettingPage));
            var setting = ScreenModel<FontSizeSettingViewModel>();
            // 18 is the starting example size. Setting the property to 30 is all it takes for the
            // other views to show 30.
            Assert.Equal(18, setting.ExampleSize);

            setting.ExampleSize = 30;

            var cards = OpenCollection(collect);
            Assert.Equal(30, cards.Cards[0].FontSize);
            PhoneHost.Run(() => Screen.Navigation.PopAsync());
            Assert.Equal(30, ScreenModel<CollectViewModel>().FontSize);
        }

        [Fact]
        public void InstructionCreditOpensItsAddress()
        {
            Execute(OpenMenuTab().OpenCommand, typeof(InstructionPage));

            // The instruction page starts on the picture side.
            Assert.True(ScreenModel<InstructionViewModel>().IsPictureFront);
            Execute(ScreenModel<InstructionViewModel>().ClickCommand);

            Assert.Contains("https://ru.freepik.com/", Output.ToString());
        }

        [Fact]
        public void CoffeeThanksOnlyWhenPaid()
        {
            Execute(OpenMenuTab().OpenCommand, typeof(AuthorScreenPage));
            var author = ScreenModel<AuthorViewModel>();

            // Before the billing is replaced, no thanks appear. With PaidBilling the purchase
            // completes and the thanks are printed.
            Execute(author.CoffeeCommand);
            Assert.DoesNotContain(AppStrings.AuthorThanks, Output.ToString());

            CrossInAppBilling.Current = new PaidBilling();
            Execute(author.CoffeeCommand);
            Assert.Contains(AppStrings.AuthorThanks, Output.ToString());
        }
    }
}

/*
 * Tests of the collection list, an opened collection's card list, the progress page and the
 * database's duplicate check. Most tests seed rows with AddCollection, start the app or open a
 * collection, and run view model commands with queued console answers for the dialogs. They then
 * check the view models, controls found on the current page and the database. The motivation test
 * instead builds InfoCollectionViewModel directly over made-up cards.
 */
using System.Collections.Generic;
using System.Linq;
using MemoryCard.Db.Models;
using MemoryCard.Resources.Localization;
using MemoryCard.ViewModels;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace MemoryCard.Tests
{
    public class CollectionTests : AppTest
    {
        [Fact]
        public void CollectionIsCreatedAndAnEmptyOrCancelledNameRefused()
        {
            PhoneHost.Start();
            // With no collections the first-open guide shows, so it is skipped first; isNewPage is
            // true while the list is empty.
            Execute(ScreenModel<InstructionViewModelFirstOpen>().SkipCommand);
            var collections = ScreenModel<CollectViewModel>();
            Assert.True(collections.isNewPage);

            // A blank name and then no input at all, where ReadLine gives null as for a cancelled
            // dialog, both leave the list empty.
            Input("  ");
            Execute(collections.CreateCollectCommand);
            Input();
            Execute(collections.CreateCollectCommand);
            Assert.Empty(collections.Collections);

            Input("Words");
            Execute(collections.CreateCollectCommand);
            Assert.Equal("Words", collections.Collections.Single().Collect.Name);
            Assert.False(collections.isNewPage);
            Assert.Equal(1, App.DataBase.Collections.CountAsync().Result);
        }

        [Fact]
        public void SearchBarTextFindsCollections()
        {
            AddCollection("English words");
            AddCollection("French");
            PhoneHost.Start();
            var collections = ScreenModel<CollectViewModel>();

            // The text is set on the page's SearchBar rather than through a command, so this
            // checks that the page filters as the text changes; "WORD" finds "English words", so
            // case is ignored.
            PhoneHost.Run(() => Screen.FindByName<SearchBar>("searchBar").Text = "WORD");

            Assert.Equal("English words", collections.Collections.Single().Collect.Name);
        }

        [Fact]
        public void CollectionIsSwitchedOffAndOn()
        {
            var collect = AddCollection("Words");
            PhoneHost.Start();
            var item = ScreenModel<CollectViewModel>().Collections.Single();

            // The command flips the item's flag and saves it; FirstAsync reads the only
            // collection.
            Execute(ScreenModel<CollectViewModel>().ActiveCardsCommand, item);
            Assert.False(item.IsActive);
            Assert.False(App.DataBase.Collections.FirstAsync().Result.IsActive);

            Execute(ScreenModel<CollectViewModel>().ActiveCardsCommand, item);
            Assert.True(App.DataBase.Collections.FirstAsync().Result.IsActive);
        }

        [Fact]
        public void OpenedCollectionListsItsCardsFromAToZ()
        {
            // Cards are added dog before cat and another collection has a card, so the result
            // shows both the A-to-Z order and the filter to this collection.
            var collect = AddCollection("Words", "dog;Hund", "cat;Katze");
            AddCollection("Other", "bird;Vogel");

            var cards = OpenCollection(collect);

            Assert.IsType<CardsPage>(Screen);
            Assert.Equal("Words", Screen.Title);
            Assert.Equal(new[] { "cat", "dog" }, cards.Cards.Select(c => c.Card.NameFront));
            Assert.False(cards.IsNewPage);
            // The ListView on screen holds one cell per card of the open list.
            Assert.Equal(2, Screen.FindByName<ListView>("CardsListView").TemplatedItems.Count);
        }

        [Fact]
        public void CardsAreTurnedOverSearchedAndSorted()
        {
            var collect = AddCollection("Words", "dog;Hund", "cat;Katze", "cow;Kuh");
            var cards = OpenCollection(collect);

            // Reaches the first cell's XFFlipView through ViewCell, SwipeView and Grid; these
            // casts fail if the cell template's layout changes.
            var cell = (ViewCell)Screen.FindByName<ListView>("CardsListView").TemplatedItems[0];
            var flipView = (Controls.XFFlipView.XFFlipView)((Grid)((SwipeView)cell.View).Content).Children[0];
            Assert.Same(flipView.FrontView, flipView.Content);
            // Flipping sets IsFlipped on the card and swaps the view's Content from FrontView to
            // BackView.
            Execute(cards.FlipCommand, cards.Cards[0]);
            Assert.True(cards.Cards[0].IsFlipped);
            Assert.Same(flipView.BackView, flipView.Content);

            // "KAT" is not in the front name cat but is in its back, Katze, so search also reads
            // the back side and ignores case; an empty text brings all three back.
            Execute(cards.PerformSearch, "KAT");
            Assert.Equal("cat", cards.Cards.Single().Card.NameFront);
            Execute(cards.PerformSearch, "");

            // The first sort switches to SortShuffle and keeps all three cards, their order
            // unchecked; the second gives A to Z again.
            Assert.Equal(AppStrings.SortAlphabet, cards.SortText);
            Execute(cards.SortCommand);
            Assert.Equal(AppStrings.SortShuffle, cards.SortText);
            Assert.Equal(3, cards.Cards.Count);
            Execute(cards.SortCommand);
            Assert.Equal(new[] { "cat", "cow", "dog" }, cards.Cards.Select(c => c.Card.NameFront));
        }

        [Fact]
        public void CardIsReversedOnceShownInInfoAndDeleted()
        {
            var collect = AddCollection("Words", "cat;Katze");
            var cards = OpenCollection(collect);

            // Reversing adds Katze/cat as a second card; a second try shows the CardReverseExists
            // message and stores nothing.
            Execute(cards.TranslateCardCommand, cards.Cards[0]);
            Assert.Equal(new[] { "cat", "Katze" }, CardsOf(collect).Select(c => c.NameFront));
            Assert.Equal(2, cards.Cards.Count);

            Execute(cards.TranslateCardCommand, cards.Cards[0]);
            Assert.Equal(2, CardsOf(collect).Length);
            Assert.Contains(AppStrings.CardReverseExists, Output.ToString());

            Execute(cards.InfoCardCommand, cards.Cards[0]);
            Assert.Contains(string.Format(AppStrings.CardInfo, 1, 0, cards.Cards[0].Card.DateRepeat), Output.ToString());

            // Deleting removes the card from the list and its row.
            Execute(cards.Delete, cards.Cards[0]);
            Assert.Single(cards.Cards);
            Assert.Single(CardsOf(collect));
        }

        [Fact]
        public void CollectionIsRenamedAndDeleted()
        {
            var collect = AddCollection("Words", "cat;Katze");
            var cards = OpenCollection(collect);

            // An empty new name keeps the old title; a non-empty one renames both the page title
            // and the row.
            Input("");
            Execute(cards.EditCollect);
            Assert.Equal("Words", Screen.Title);
            Input("Animals");
            Execute(cards.EditCollect);
            Assert.Equal("Animals", Screen.Title);
            Assert.Equal("Animals", App.DataBase.Collections.FirstAsync().Result.Name);

            // Answering "n" keeps the collection open; "y" deletes it along with its cards and
            // returns to the collection list.
            Input("n");
            Execute(cards.DeleteCollect);
            Assert.IsType<CardsPage>(Screen);
            Input("y");
            Execute(cards.DeleteCollect);
            Assert.IsType<CollectPage>(Screen);
            Assert.Equal(0, App.DataBase.Collections.CountAsync().Result);
            Assert.Empty(CardsOf(collect));
        }

        [Fact]
        public void ProgressPageShowsThePacks()
        {
            var collect = AddCollection("Words", "cat;Katze", "dog;Hund", "cow;Kuh");
            // The first card moves to pack 4; the other two keep the pack they were created with,
            // which the grouping shows as 1.
            var card = CardsOf(collect)[0];
            card.NumberPack = 4;
            App.DataBase.Connection.UpdateAsync(card).Wait();
            var cards = OpenCollection(collect);
            // The search narrows the list to one card, yet the progress page still counts all
            // three.
            Execute(cards.PerformSearch, "cat");

            Execute(cards.ProgressCommand);

            var progress = ScreenModel<InfoCollectionViewModel>();
            Assert.Equal(3, progress.CountCards);
            // Groups follow ascending pack, two cards in pack 1 and one in pack 4, and the chart
            // has the same values with matching colors.
            Assert.Equal(new[] { 2, 1 }, progress.Progresses.Select(p => p.Data));
            Assert.Equal(new[] { "1", "4" }, progress.Progresses.Select(p => p.NumberPack));
            Assert.Equal(new[] { 2f, 1f }, progress.chart.Entries.Select(e => e.Value));
            Assert.Equal(progress.Progresses[1].Color.G, progress.chart.Entries.Last().Color.Green);
            // The expected 9/54 fits a score of (NumberPack - 1) × 3 + HowMany per card out of 18,
            // the scale the next test builds on: 9 for the pack-4 card, 0 for each of the other
            // two, over 3 × 18 = 54.
            Assert.Equal(9.0 / 54, progress.ProgressCurrent, 6);
            Assert.Equal(AppStrings.InfoCollectionMotivation2, progress.Motivation);
            // Binds a BoxView to the group's Color to check that it reaches BackgroundColor as the
            // same RGB color.
            var box = new BoxView { BindingContext = progress.Progresses[0] };
            box.SetBinding(VisualElement.BackgroundColorProperty, "Color");
            Assert.Equal(Color.FromRgb(progress.Progresses[0].Color.R, progress.Progresses[0].Color.G, progress.Progresses[0].Color.B), box.BackgroundColor);
        }

        [Fact]
        public void EveryProgressGetsAMotivation()
        {
            var empty = new InfoCollectionViewModel(new System.Collections.ObjectModel.ObservableCollection<CardViewModel>());
            // No cards give progress 0 and the first motivation.
            Assert.Equal((0.0, AppStrings.InfoCollectionMotivation1), (empty.ProgressCurrent, empty.Motivation));
            for (int total = 0; total <= 180; total++)
            {
                var cards = new System.Collections.ObjectModel.ObservableCollection<CardViewModel>();
                // Spreads total over ten cards, each filled up to 18 before the next: value 18
                // gives pack 7 and HowMany 0, so total 40 gives 18, 18, then 4 (pack 2, HowMany
                // 1), then seven empty cards; 180 fills all ten.
                for (int i = 0, left = total; i < 10; i++, left -= System.Math.Min(18, left))
                {
                    int value = System.Math.Min(18, left);
                    cards.Add(new CardViewModel(new Card { NumberPack = value / 3 + 1, HowMany = value % 3 }));
                }

                Assert.False(string.IsNullOrEmpty(new InfoCollectionViewModel(cards).Motivation), "progress " + total);
            }
        }

        [Fact]
        public void DuplicateCheckLooksAtBothSidesInOneCollectionOnly()
        {
            var words = AddCollection("Words", "cat;Katze");
            var other = AddCollection("Other");
            long id = CardsOf(words)[0].Id;

            // HasCard matches only when both sides match in the given collection; the optional
            // last argument, here the card's own Id, leaves that card out of the check.
            Assert.True(App.DataBase.HasCard(words.Id, "cat", "Katze").Result);
            Assert.False(App.DataBase.HasCard(words.Id, "cat", "Kater").Result);
            Assert.False(App.DataBase.HasCard(other.Id, "cat", "Katze").Result);
            Assert.False(App.DataBase.HasCard(words.Id, "cat", "Katze", id).Result);
        }
    }
}

/*
 * Covers the study tab and the spacing rule behind it. The screen tests add collections, answer
 * cards with the Know and DontKnow commands, and check the stored packs and repeat dates.
 * StudyViewModel.Answer is also called directly with a fixed time to pin down each pack step. The
 * last test checks that answers given on the study tab show on a cards page left open in the
 * collections tab.
 */
using System;
using System.Linq;
using MemoryCard.Db.Models;
using MemoryCard.Resources.Localization;
using MemoryCard.ViewModels;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace MemoryCard.Tests
{
    public class StudyTests : AppTest
    {
        /// <summary>
        /// Takes the model from the root page of the second tab. That root stays a StudyViewModel
        /// even when another page, such as AllRepeated, is shown on top of it.
        /// </summary>
        private static StudyViewModel OpenStudyTab()
        {
            var main = StartOnTab(1);
            return (StudyViewModel)main.Children[1].Navigation.NavigationStack[0].BindingContext;
        }

        [Fact]
        public void NewCardsAreStudiedAndMoveByTheirAnswers()
        {
            var collect = AddCollection("Words", "cat;Katze", "dog;Hund");
            var study = OpenStudyTab();
            Assert.IsType<StudyPage>(Screen);
            var first = study.Card.Card;

            Execute(study.FlipCommand);
            Assert.True(study.Card.IsFlipped);
            // Knowing a card moves the study on to the other card.
            Execute(study.KnowCommand);
            Assert.NotSame(first, study.Card.Card);
            Execute(study.DontKnowCommand);

            // Once both cards are answered, the AllRepeated page shows. The stored sums of HowMany
            // and NumberPack are 2 and 1, and both cards fall due about a day later.
            Assert.IsType<AllRepeated>(Screen);
            var stored = CardsOf(collect);
            Assert.Equal(new[] { 2, 1 }, stored.Select(c => c.HowMany + c.NumberPack));
            Assert.All(stored, c => Assert.InRange(c.DateRepeat, DateTime.Now.AddHours(23), DateTime.Now.AddDays(1)));
        }

        [Fact]
        public void InactiveCollectionIsNotStudied()
        {
            var collect = AddCollection("Words", "cat;Katze");
            collect.IsActive = false;
            App.DataBase.Connection.UpdateAsync(collect).Wait();

            OpenStudyTab();

            Assert.IsType<AllRepeated>(Screen);
        }

        [Fact]
        public void AllRepeatedButtonGoesBackToTheCollections()
        {
            AddCollection("Words");
            OpenStudyTab();

            Execute(ScreenModel<AllRepeatedVeiewModel>().ButtonBack);

            Assert.IsType<CollectPage>(Screen);
        }

        [Fact]
        public void PictureOpensInTheImageView()
        {
            var collect = AddCollection("Words");
            // The card is inserted directly so that it can carry a picture path.
            App.DataBase.Connection.InsertAsync(new Card("cat", "Katze", collect.Id) { PathPictureFront = "cat.png" }).Wait();
            var study = OpenStudyTab();

            Execute(study.ShowImageCommand, study.Card.PathPictureFront);

            Assert.Equal("cat.png", ((FileImageSource)Screen.FindByName<Image>("ImageName").Source).File);
        }

        [Fact]
        public void ThirdKnownAnswerMovesToTheNextPackAndSetsItsInterval()
        {
            var now = new DateTime(2026, 1, 31, 10, 0, 0);
            var card = new Card();

            // From a new card, two known answers give pack 1, count 2 and a one-day interval. The
            // third moves it to pack 2, resets the count and sets three days. A known answer in
            // pack 4 with count 2 moves to pack 5 with a one-month interval.
            StudyViewModel.Answer(card, true, now);
            StudyViewModel.Answer(card, true, now);
            Assert.Equal((1, 2, now.AddDays(1)), (card.NumberPack, card.HowMany, card.DateRepeat));

            StudyViewModel.Answer(card, true, now);
            Assert.Equal((2, 0, now.AddDays(3)), (card.NumberPack, card.HowMany, card.DateRepeat));

            card.NumberPack = 4;
            card.HowMany = 2;
            StudyViewModel.Answer(card, true, now);
            Assert.Equal((5, 0, now.AddMonths(1)), (card.NumberPack, card.HowMany, card.DateRepeat));
        }

        [Fact]
        public void LastPackStaysAndNotKnownResets()
        {
            var now = new DateTime(2026, 3, 1);
            var card = new Card { NumberPack = 7 };

            // Pack 7 stays pack 7 on a known answer, with a six-month interval. A not-known answer
            // here returns to pack 1, count 0 and one day.
            StudyViewModel.Answer(card, true, now);
            Assert.Equal((7, 0, now.AddMonths(6)), (card.NumberPack, card.HowMany, card.DateRepeat));

            card.HowMany = 2;
            StudyViewModel.Answer(card, false, now);
            Assert.Equal((1, 0, now.AddDays(1)), (card.NumberPack, card.HowMany, card.DateRepeat));
        }

        [Fact]
        public void StudiedCardsShowOnTheOpenCardsPage()
        {
            var collect = AddCollection("Words", "cat;Katze", "dog;Hund");
            var cards = OpenCollection(collect);
            var main = (TabbedPage)Application.Current.MainPage;
            // The cards page is left open on the collections tab while the study tab answers both
            // cards. ButtonBack then returns to that cards page.
            PhoneHost.Run(() => main.CurrentPage = main.Children[1]);
            var study = ScreenModel<StudyViewModel>();
            Execute(study.KnowCommand);
            Execute(study.KnowCommand);
            Execute(ScreenModel<AllRepeatedVeiewModel>().ButtonBack);

            Assert.IsType<CardsPage>(Screen);
            Execute(cards.InfoCardCommand, cards.Cards[0]);
            // After one known answer, both numbers in the info text are 1, followed by the stored
            // repeat date.
            Assert.Contains(string.Format(AppStrings.CardInfo, 1, 1, CardsOf(collect)[0].DateRepeat), Output.ToString());
            Execute(cards.ProgressCommand);
            Assert.Equal(2.0 / 36, ScreenModel<InfoCollectionViewModel>().ProgressCurrent, 6);
        }
    }
}

/*
 * Tests of the card create and edit screens reached from an opened collection. Each test seeds a
 * collection, opens it with OpenCollection, sets fields on CreateCardViewModel or
 * CardEditViewModel and runs their save or photo commands. It then checks the open list's items
 * and the rows read back through CardsOf. The photo tests answer the purchase question and the
 * picker with queued console lines and swap the billing to decide whether the purchase goes
 * through.
 */
using System.IO;
using System.Linq;
using MemoryCard.Resources.Localization;
using MemoryCard.Settings;
using MemoryCard.ViewModels;
using Plugin.InAppBilling;
using Xunit;

namespace MemoryCard.Tests
{
    public class CardPopupTests : AppTest
    {
        [Fact]
        public void CardIsCreatedWithItsReverse()
        {
            var collect = AddCollection("Words");
            var cards = OpenCollection(collect);
            // True here because the seeded collection has no cards.
            Assert.True(cards.IsNewPage);

            Execute(cards.GoToCreateCards);
            var create = ScreenModel<CreateCardViewModel>();
            create.NameFront = "cat";
            create.NameBack = "Katze";
            create.IsTRanslateToo = true;
            // With IsTRanslateToo the save also stores the reverse, Katze/cat, as a second card,
            // so front names read cat then Katze both in the view and by Id in the database.
            Execute(create.CommandCrateCard);

            Assert.IsType<CardsPage>(Screen);
            Assert.Equal(new[] { "cat", "Katze" }, cards.Cards.Select(c => c.Card.NameFront));
            Assert.Equal(new[] { "cat", "Katze" }, CardsOf(collect).Select(c => c.NameFront));
        }

        [Fact]
        public void CardWithAnEmptySideOrThatExistsIsRefused()
        {
            var collect = AddCollection("Words", "cat;Katze");
            var cards = OpenCollection(collect);
            Execute(cards.GoToCreateCards);
            var create = ScreenModel<CreateCardViewModel>();

            // NameBack is left unset, so this save is refused for an empty side and the create
            // screen stays open.
            create.NameFront = "dog";
            Execute(create.CommandCrateCard);
            Assert.True(create.IsVisible);
            Assert.Equal(AppStrings.CardEmptySide, create.AlreadyCreate);

            // Same front and back as the seeded card, so this is refused as a duplicate and the
            // database still holds one card.
            create.NameFront = "cat";
            create.NameBack = "Katze";
            Execute(create.CommandCrateCard);
            Assert.Equal(AppStrings.CardAlreadyExists, create.AlreadyCreate);

            Assert.IsType<CreateCards>(Screen);
            Assert.Single(CardsOf(collect));
        }

        [Fact]
        public void CardIsEditedAndReset()
        {
            var collect = AddCollection("Words", "cat;Katze", "dog;Hund");
            var stored = CardsOf(collect)[0];
            // Pack 3 is written straight to the database so the reset below can be seen bringing
            // it back to 1.
            stored.NumberPack = 3;
            App.DataBase.Connection.UpdateAsync(stored).Wait();
            var cards = OpenCollection(collect);
            var cat = cards.Cards.First(c => c.Card.NameFront == "cat");

            Execute(cards.EditCardCommand, cat);
            var edit = ScreenModel<CardEditViewModel>();
            Assert.Equal("Katze", edit.NameBack);
            // The move target starts at the card's own collection, the only one here.
            Assert.Same(edit.Collections.Single(), edit.SelectedCollectForMove);

            // dog/Hund matches the other seeded card, so this edit is refused as a duplicate.
            edit.NameBack = "Hund";
            edit.NameFront = "dog";
            Execute(edit.CommandCrateCard);
            Assert.Equal(AppStrings.CardAlreadyExists, edit.AlreadyCreate);

            edit.NameFront = "cat";
            edit.NameBack = "die Katze";
            // IsZeroOut puts the card back to pack 1, on the open list's item as well as in its
            // row.
            edit.IsZeroOut = true;
            Execute(edit.CommandCrateCard);

            Assert.IsType<CardsPage>(Screen);
            Assert.Equal("die Katze", cat.Card.NameBack);
            Assert.Equal(1, cat.NumberPack);
            Assert.Equal("die Katze", CardsOf(collect)[0].NameBack);
            Assert.Equal(1, CardsOf(collect)[0].NumberPack);
        }

        [Fact]
        public void CardIsMovedToAnotherCollection()
        {
            var collect = AddCollection("Words", "cat;Katze");
            var other = AddCollection("Animals");
            var cards = OpenCollection(collect);

            Execute(cards.EditCardCommand, cards.Cards[0]);
            var edit = ScreenModel<CardEditViewModel>();
            // Saving with another collection selected moves the card: it leaves the open list and
            // the old collection and shows up in the other one.
            edit.SelectedCollectForMove = edit.Collections.Single(c => c.Id == other.Id);
            Execute(edit.CommandCrateCard);

            Assert.Empty(cards.Cards);
            Assert.Empty(CardsOf(collect));
            Assert.Equal("cat", CardsOf(other).Single().NameFront);
        }

        [Fact]
        public void PictureOfferEndsUnpaid()
        {
            var cards = OpenCollection(AddCollection("Words"));
            Execute(cards.GoToCreateCards);
            var create = ScreenModel<CreateCardViewModel>();

            // The "y" accepts the photo purchase; the default billing fails every purchase, so the
            // flag stays false and no front picture is set.
            Input("y");
            Execute(create.LoadPhotoFrontCommand);

            Assert.Contains(AppStrings.BuyAddPhotoQuestion, Output.ToString());
            Assert.False(BuyFunctionSettings.IsBuyAddPhoto);
            Assert.Null(create.PathPictureFront);
        }

        [Fact]
        public void PaidPictureIsSavedWithTheCardAndAnotherFormatRefused()
        {
            CrossInAppBilling.Current = new PaidBilling();
            var collect = AddCollection("Words");
            var cards = OpenCollection(collect);
            Execute(cards.GoToCreateCards);
            var create = ScreenModel<CreateCardViewModel>();
            string photo = Path.Combine(Path.GetTempPath(), "cat.JPG");
            File.WriteAllText(photo, "photo");
            string text = Path.Combine(Path.GetTempPath(), "cat.gif");
            File.WriteAllText(text, "gif");

            // The first line accepts the purchase, which PaidBilling lets through; the second is
            // the picker's path, and the .gif is refused with the ImportPhotoFormat message while
            // the purchase stays recorded.
            Input("y", text);
            Execute(create.LoadPhotoBackCommand);
            Assert.True(BuyFunctionSettings.IsBuyAddPhoto);
            Assert.Null(create.PathPictureBack);
            Assert.Contains(AppStrings.ImportPhotoFormat, Output.ToString());

            // Only a path is queued now that IsBuyAddPhoto is true; the upper-case .JPG extension
            // is accepted.
            Input(photo);
            Execute(create.LoadPhotoBackCommand);
            Assert.True(create.IsVisiblePathPictureBack);
            // Only a front name is set, yet with a back picture the card is still saved.
            create.NameFront = "cat";
            Execute(create.CommandCrateCard);

            string saved = CardsOf(collect).Single().PathPictureBack;
            // The card points at a copy with the same content, not at the picked file.
            Assert.NotEqual(photo, saved);
            Assert.Equal("photo", File.ReadAllText(saved));
            Assert.True(cards.Cards.Single().IsPictureBack);
        }
    }
}

/*
 * Drives the import tab end to end. Each test starts on the third tab, runs commands with Execute
 * and types file paths with Input. It then checks the database, the current screen and the Output
 * text. ImportCSV on the file page either stores the cards and leaves the page, or shows the
 * format message and stays.
 */
using System.IO;
using System.Linq;
using MemoryCard.Resources.Localization;
using MemoryCard.Tools;
using MemoryCard.ViewModels;
using Phone;
using Xamarin.Forms;
using Xunit;

namespace MemoryCard.Tests
{
    public class ImportTests : AppTest
    {
        /// <summary>
        /// Index 2 is the third tab, the one the start tests expect to carry the loading-collection
        /// title.
        /// </summary>
        private static ImportViewModel StartOnImportTab()
        {
            StartOnTab(2);
            return ScreenModel<ImportViewModel>();
        }

        private static string WriteFile(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ReadyCollectionArrivesWithItsCards()
        {
            var import = StartOnImportTab();

            // The first ready collection becomes the only collection in the database, so
            // FirstAsync finds it with all 20 of its cards.
            Execute(import.ImportCollectionCommand, import.Cards[0]);

            var collect = App.DataBase.Collections.FirstAsync().Result;
            Assert.Equal(AppStrings.CollectionsByBloggersTarttertName, collect.Name);
            Assert.Equal(20, CardsOf(collect).Length);
            Assert.Contains(AppStrings.CollectionImportToTheTab, Output.ToString());
        }

        [Fact]
        public void AccountAndTelegramAddressesOpen()
        {
            var import = StartOnImportTab();

            Execute(import.AccountNameCommand, import.Cards[1]);
            Execute(import.GoToTelegramCommand);

            Assert.Contains("https://instagram.com/word.garden", Output.ToString());
            Assert.Contains("https://t.me/joinchat/", Output.ToString());
        }

        [Fact]
        public void FileArrivesInANewCollectionNamedAfterIt()
        {
            var import = StartOnImportTab();
            Execute(import.ImportFile);
            Assert.IsType<ImportFilePage>(Screen);

            // Only the first separator splits a line, so the second card's answer stays
            // "Hund;der".
            Input(WriteFile("Animals.csv", "cat;Katze\r\ndog;Hund;der\r\n"));
            Execute(ScreenModel<ImportFileViewModel>().ImportCSV);

            Assert.IsType<ImportPage>(Screen);
            var collect = App.DataBase.Collections.FirstAsync().Result;
            Assert.Equal("Animals", collect.Name);
            Assert.Equal(new[] { "Katze", "Hund;der" }, CardsOf(collect).Select(c => c.NameBack));
            Assert.Contains(string.Format(AppStrings.ImportedCards, 2), Output.ToString());
        }

        [Fact]
        public void WrongFileIsRefused()
        {
            var import = StartOnImportTab();
            Execute(import.ImportFile);
            var file = ScreenModel<ImportFileViewModel>();

            // There are two refusals: the extension is not accepted, and no line of the text file
            // has both sides filled. Each shows the format message once, which gives the count of
            // 2.
            Input(WriteFile("Animals.pdf", "cat;Katze\n"));
            Execute(file.ImportCSV);
            Input(WriteFile("Empty.txt", "no card here\n;\n"));
            Execute(file.ImportCSV);

            Assert.Equal(2, Count(AppStrings.ImportFileFormat));
            Assert.IsType<ImportFilePage>(Screen);
            Assert.Equal(0, App.DataBase.Collections.CountAsync().Result);
        }

        [Fact]
        public void SharedFileImportedIntoAnOpenCollectionGivesTheSameCards()
        {
            var words = AddCollection("Verbs 1/2", "cat;Katze", "dog;Hund");
            var other = AddCollection("Other");
            var cards = OpenCollection(words);
            Execute(cards.ShareCommand);
            // Sharing prints the written path. The slash in "Verbs 1/2" becomes an underscore in
            // the file name, and the path is the text after the last ": " on that line.
            string path = Output.ToString().Split('\n').Single(l => l.Contains("Verbs 1_2.csv")).Split(": ").Last().Trim();

            PhoneHost.Run(() => Screen.Navigation.PopAsync());
            var otherCards = OpenCollection(other);
            Execute(otherCards.ImportFileCommand);
            Input(path);
            Execute(ScreenModel<ImportFileViewModel>().ImportCSV);

            // Importing inside an open collection fills that collection instead of making a new
            // one, and it stays on that collection's cards page.
            Assert.IsType<CardsPage>(Screen);
            Assert.Equal(new[] { "cat;Katze", "dog;Hund" }, CardsOf(other).Select(c => c.NameFront + ";" + c.NameBack));
            Assert.Equal(2, otherCards.Cards.Count);
        }

        [Fact]
        public void FileFormatSplitsAtTheFirstSeparatorAndSkipsIncompleteLines()
        {
            // Traced line by line: "a;b;c" splits at its first ";" into a and "b;c", and "no
            // separator" has nothing to split. ";empty question" and "empty answer; " each have a
            // blank side after trimming, and the empty line is blank. " x ; y " trims to x and y,
            // so two cards remain.
            var cards = CardFile.Read("a;b;c\nno separator\n;empty question\nempty answer; \n\n x ; y \n");

            Assert.Equal(new[] { "a|b;c", "x|y" }, cards.Select(c => c.NameFront + "|" + c.NameBack));
        }
    }
}

/*
 * Base class for the app's tests; it resets shared state around each test. The static constructor
 * points LocalApplicationData at a per-process temporary folder through XDG_DATA_HOME, which .NET
 * reads for that folder on Unix, and keeps the billing installed at start. Each instance clears
 * the Card and Collect tables and the other files in that folder, restores that billing, clears
 * the photo purchase flag, empties console input and captures console output until Dispose.
 * Helpers seed rows straight into the database, queue the console answers that dialogs and pickers
 * read, and run commands through PhoneHost.Run. Tests run one at a time because they share the
 * console, static state and the database.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using MemoryCard.Db.Models;
using MemoryCard.Settings;
using Phone;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MemoryCard.Tests
{
    /// <summary>
    /// Each test starts with an empty database and preferences in the tests' own data folder,
    /// no input, and its output kept in Output.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        private static readonly IInAppBilling _unpaid;
        private readonly TextWriter _console = Console.Out;

        protected readonly StringWriter Output = new StringWriter();

        static AppTest()
        {
            string folder = Path.Combine(Path.GetTempPath(), "memorycard-tests-" + Environment.ProcessId);
            Directory.CreateDirectory(folder);
            // This must happen before anything resolves LocalApplicationData, so the FileSystem
            // stub's folders and the preferences file land under this folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            // Read before any test swaps it, so it holds the default unpaid billing that every
            // test restores.
            _unpaid = CrossInAppBilling.Current;
        }

        protected AppTest()
        {
            App.DataBase.Connection.DeleteAllAsync<Card>().Wait();
            App.DataBase.Connection.DeleteAllAsync<Collect>().Wait();
            // Files ending in .db are kept, so the database file stays while its rows are emptied
            // above; deleting the rest drops preferences.txt, which puts every Preferences value
            // back to its default.
            foreach (var file in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".db")))
            {
                File.Delete(file);
            }
            CrossInAppBilling.Current = _unpaid;
            BuyFunctionSettings.IsBuyAddPhoto = false;
            // With no lines every ReadLine gives null, which the picker stub treats as a cancelled
            // pick.
            Input();
            Console.SetOut(Output);
        }

        public void Dispose()
        {
            Console.SetOut(_console);
        }

        /// <summary>
        /// The phone's answers to the dialogs to come, one a line.
        /// </summary>
        protected static void Input(params string[] lines)
        {
            // Lines are joined with a newline and one is added at the end, so Input("y", path)
            // gives "y", newline, path, newline; with no lines the reader is empty.
            Console.SetIn(new StringReader(string.Join("\n", lines) + (lines.Length > 0 ? "\n" : "")));
        }

        protected static void Execute(ICommand command, object parameter = null)
        {
            PhoneHost.Run(() => command.Execute(parameter));
        }

        protected static Page Screen => PhoneHost.ScreenPage;

        protected static T ScreenModel<T>()
        {
            return (T)Screen.BindingContext;
        }

        protected static Collect AddCollection(string name, params string[] cards)
        {
            var collect = new Collect { Name = name };
            App.DataBase.Connection.InsertAsync(collect).Wait();
            // Each card is written "front;back"; a string without a semicolon throws
            // IndexOutOfRangeException. It uses collect.Id after the insert above, so the cards
            // belong to the new row.
            App.DataBase.Connection.InsertAllAsync(cards.Select(c => new Card(c.Split(';')[0], c.Split(';')[1], collect.Id))).Wait();
            return collect;
        }

        protected static Card[] CardsOf(Collect collect)
        {
            // Ordered by Id, so index 0 is the first card stored and a card added later, such as a
            // reverse, comes after it.
            return App.DataBase.Cards.Where(c => c.CollectId == collect.Id).ToListAsync().Result.OrderBy(c => c.Id).ToArray();
        }

        /// <summary>
        /// Starts the app, closes the guide if it shows and selects the tab.
        /// </summary>
        protected static TabbedPage StartOnTab(int index)
        {
            var main = (TabbedPage)PhoneHost.Start().MainPage;
            if (Screen is InstructionFirstOpenPage)
            {
                Execute(ScreenModel<ViewModels.InstructionViewModelFirstOpen>().SkipCommand);
            }
            PhoneHost.Run(() => main.CurrentPage = main.Children[index]);
            return main;
        }

        /// <summary>
        /// Starts the app with a collection, so no guide is on top, and opens the collection.
        /// </summary>
        protected static ViewModels.CardsViewModel OpenCollection(Collect collect)
        {
            PhoneHost.Start();
            var collections = ScreenModel<CollectViewModel>();
            // Single throws unless the list on screen holds exactly one item for this collection.
            Execute(collections.GetIndexCommand, collections.Collections.Single(c => c.Collect.Id == collect.Id));
            return ScreenModel<ViewModels.CardsViewModel>();
        }

        protected int Count(string text)
        {
            // Split gives one more piece than there are matches: "ab ab" split on "ab" gives 3
            // pieces, so 2 matches.
            return Output.ToString().Split(text).Length - 1;
        }
    }
}

/*
 * Builds a screen listing four ready-made phrase collections and imports a chosen one into the
 * local database as a new collection plus its cards. The constructor fills Cards through
 * CreateCollections, and each CollectionFace carries a purchase id that ImportCollectionCommand
 * matches against the same constants to pick the list builder. Importing first stores the
 * collection row, then passes its id into the builder so every card points at it. Other commands
 * open an Instagram profile, a Telegram link, or a page for importing from a file.
 */
using Acr.UserDialogs;
using MemoryCard.Db.Models;
using MemoryCard.Resources.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using CollectionViews;

namespace MemoryCard.ViewModels
{
    public class ImportViewModel : ViewModelBase
    {
        /// <summary>
        /// The four identifiers below are both the PurchaseId given to each CollectionFace and the
        /// case labels of the import switch, so they must be const for the switch to compile;
        /// changing one value changes both sides together.
        /// </summary>
        private const string min_englishEmotion = "com.dalrilor.memorycard.inapp.quick_phrases.emotion";
        private const string karinazhenshinaStart = "com.dalrilor.memorycard.inapp.petite_langue.start";
        private const string wowzersEnglishFood = "com.dalrilor.memorycard.word_garden.food";
        private const string tartterEnglishAirport = "com.dalrilor.memorycard.anna_talks.airport";

        /// <summary>
        /// Filled once by the constructor; the items are never removed or replaced afterwards.
        /// </summary>
        public ObservableCollection<CollectionFace> Cards { get; } = new ObservableCollection<CollectionFace>(); 

        private Page _page;
        private IUserDialogs _userDialogs;
        public ImportViewModel(Page page, IUserDialogs userDialogs)
        {
            _page = page;
            _userDialogs = userDialogs; 
            CreateCollections();
        }

        /// <summary>
        /// Each read of this property builds a new Command, so every binding gets its own instance;
        /// the parameter must be a CollectionFace, since any other type throws on the cast and null
        /// fails when Title is read.
        /// </summary>
        public Command ImportCollectionCommand => new Command(async (a) =>
        {
            var collection = (CollectionFace)a; 
            // The collection row is inserted before any cards are built because the builders stamp
            // each card with c.Id, which only has a real value once the insert has filled it in;
            // reversing the order would tie every card to the default id.
            Collect c = new Collect(); 
            c.Name = collection.Title;
            await App.DataBase.Connection.InsertAsync(c);

            // Starts empty so a PurchaseId that matches no case leaves nothing to insert, and only
            // the collection row from above is stored.
            var list = new List<Card>(); 
            switch (collection.PurchaseId)
            {
                case tartterEnglishAirport:
                    list = CreateTartterListAirport(c.Id);
                    break;
                case wowzersEnglishFood:
                    list = CreateWowzersEnglish(c.Id);
                    break; 
                case min_englishEmotion:
                    list = Createmin_englishEmotion(c.Id);
                    break; 
                case karinazhenshinaStart:
                    list = CreateKarinazhenshinaList(c.Id);
                    break;
            }

            // All cards go in one batch call; the toast and the pop back to the previous page
            // happen only after both inserts finish.
            await App.DataBase.Connection.InsertAllAsync(list);
            _userDialogs.Toast(AppStrings.CollectionImportToTheTab);
            await _page.Navigation.PopAsync();
        }); 

        /// <summary>
        /// Appends the face's AccountName straight onto the Instagram base address, so for the
        /// first face, whose account name is "anna.talks", the profile path becomes that text;
        /// Launcher hands the address to the system.
        /// </summary>
        public Command AccountNameCommand => new Command(async (a) =>
        {
            var collection = (CollectionFace)a;
            await Launcher.OpenAsync("https://instagram.com/" + collection.AccountName); 
        });

        public Command GoToTelegramCommand => new Command(async (a) =>
        {
            await Launcher.OpenAsync("https://t.me/joinchat/EXAMPLE_INVITE_CODE");
        });


        /// <summary>
        /// Pushes the file import page with both constructor arguments null; the push is started
        /// without being awaited, so the command returns at once.
        /// </summary>
        public Command ImportFile => new Command((a) =>
        {
            _page.Navigation.PushAsync(new ImportFilePage(null, null));
        });

        /// <summary>
        /// Runs from the constructor, so Cards is complete before the page binds to it. Argument
        /// order for each face is purchase id, title, image file name, account name, flag name,
        /// card-count text, then preview text.
        /// </summary>
        public void CreateCollections()
        {
            Cards.Add(new CollectionFace(tartterEnglishAirport, 
                AppStrings.CollectionsByBloggersTarttertName , 
                "anna_talks.png", "anna.talks", "britishflag",
                AppStrings.CollectionsByBloggersTarttertCards,
                AppStrings.CollectionsByBloggersTarttertExample));

            Cards.Add(new CollectionFace(wowzersEnglishFood,
                AppStrings.CollectionsByBloggersWowzersenglishName ,
                "word_garden.png", "word.garden", "americanflag",
                 AppStrings.CollectionsByBloggersWowzersenglisCards, 
                 AppStrings.CollectionsByBloggersWowzersenglisExample));

            // The preview text here is a literal of three newline-separated phrases, all of which
            // also appear in the list built by Createmin_englishEmotion, rather than a localized
            // string.
            Cards.Add(new CollectionFace(min_englishEmotion, 
                AppStrings.CollectionsByBloggersMinEnglishName ,
                "quick_phrases.png", "quick_phrases", "americanflag",
                AppStrings.CollectionsByBloggersMinEnglishCards, 
                "Мне все равно\nЭто не конец света\nЯ даже не знаю, что сказать")); 

              // As above, the preview lines are phrases taken from the list built by
              // CreateKarinazhenshinaList.
              Cards.Add(new CollectionFace(karinazhenshinaStart,
                AppStrings.CollectionsByBloggersKarinazhenshinaName, 
                "petite_langue.png", "petite_langue", "franceflag",
                AppStrings.CollectionsByBloggersKarinazhenshinaCards, 
                "Браво, ты победил\nТы очень быстро едешь\nВот пластырь для твоей коленки"));
        }

        /// <summary>
        /// Returns twenty cards, each pairing a Russian phrase with its English counterpart and
        /// carrying the given collection id; the id is the only link back to the collection, so
        /// callers must pass the id of a stored collection.
        /// </summary>
        public List<Card> CreateTartterListAirport(long id)
        {
            return new List<Card>
            {
                new Card("Можно мне место у окна?", "Can I get a window seat?", id),
                new Card("Можно мне место у прохода?", "Can I get an aisle seat?", id),
               new Card("Насколько задерживается мой рейс?", "How long is my flight delayed?", id),
                 new Card("Где здесь место выдачи багажа?", "Where is the baggage claim?", id),
                 new Card("Как добраться до другого терминала?", "How to get to the other terminal?", id),
                 new Card("Как пройти к паспортному контролю?", "Where to go to the passport control?", id),
                 new Card("Где комната утерянного багажа?", "Where’s the lost-and-found office?", id),
                 new Card("Снимите все металлические предметы и положите их в лоток", "Take off any metallic items and put them on this tray", id),
                 new Card("Как долго продолжается полет?", "How long does the flight take?", id),
                 new Card("Каков ваш пункт прибытия?", "What is your final destination?", id),
                 new Card("Я бы хотел изменить свое бронирование", "I’d like to change my reservation", id),
                 new Card("Я бы хотел отменить свое бронирование", "I’d like to cancel my reservation", id),
                 new Card("У вас есть ручная кладь?", "Do you have any carry-on luggage?", id),
                 new Card("Место для самостоятельной регистрации", "Self check-in point", id),
                 new Card("Какова цель вашего визита?", "What is the purpose of your visit?", id),
                 new Card("Как долго вы планируете оставаться в стране?", "How long are you planning to stay?", id),
                 new Card("Мой багаж потерялся", "My luggage has been lost", id),
                 new Card("Вам нужен билет в обратную сторону или в одну?", "Would you like to make it return or one-way?", id),
                 new Card("Какой номер рейса?", "What is the flight number?", id),
                 new Card("Какая стоимость за каждый лишний киллограм?", "What’s the charge for each excess kilo?", id),
                 
            };
        }

        /// <summary>
        /// Returns sixteen Russian and English phrase cards about feelings and reactions, all
        /// tagged with the given collection id.
        /// </summary>
        public List<Card> Createmin_englishEmotion(long id)
        {
            return new List<Card>
            {
                new Card("Это не конец света", "It’s not the end of the world", id),
                new Card("Мне все равно", "It’s all the same to me", id),
                new Card("Какая разница", "Who cares", id),
                new Card("Иметь смешанные чувства", "To have mixed feelings", id),
                new Card("Вы молодец", "You did a great job", id),
                new Card("Это великолепно", "It’s terrific", id),
                new Card("Это просто великолепно!", "It’s absolutely splendid!", id),
                new Card("Я даже не знаю, что сказать", "I don ’t know what to say", id),
                new Card("Я так разочарован", "I feel so disappointed", id),
                new Card("Молодец", "Well done", id),
                new Card("Не выношу это!", "I can't stand it!", id),
                new Card("Так дело не пойдет", "That won’t do", id),
                new Card("Не ваше дело!", "It’s none of your business!", id),
                new Card("Мне это очень нравится!", "I love it !", id),
                new Card("Ломать голову", "To puzzle over", id),
                new Card("Забудь, не переживай", "Never mind", id),
                 
            };
        }
        /// <summary>
        /// Unlike the other builders, pairs Russian phrases with French ones, which matches the
        /// French flag name given to its face; it returns eleven cards tagged with the given id.
        /// </summary>
        public List<Card> CreateKarinazhenshinaList(long id)
        {
            return new List<Card>
            {
                new Card("Пойдём прокатаемся на самокате", "Viens, on va faire de la trottinette", id),
                new Card("Хочешь надеть шлем?", "Tu veux mettre un casque?", id),
                new Card("На старт! Внимание! Марш!", "À vos marques! Prêts! Partez! ", id),
                new Card("Я выиграю!", "C’est moi qui va gagner!", id),
                new Card("Ты очень быстро едешь", "Tu vas très vite", id),
                new Card("Браво, ты победил", "Bravo! T’as bien gagné", id),
                new Card("О нет, ты упал(а) на щебне", "Oh non! T’es tombé(e) sur les gravillons", id),
                new Card("Ты правда поранилась(лся)", "Tu as un beau bobo", id),
                new Card("Нужно дезинфицировать, чтобы убить микробы", "Il faut mettre du désinfectant pour tuer les microbes", id),
                new Card("Вот пластырь для твоей коленки", "Voilà un pansement pour ton genou", id),
                new Card("Кровь остановилась", "Ça ne saigne plus", id),
                 
            };
        }
        /// <summary>
        /// Returns seventeen Russian and English cards about food and eating, each tagged with the
        /// given collection id.
        /// </summary>
        public List<Card> CreateWowzersEnglish(long id)
        {
            return new List<Card>
            {
                new Card("Я очень хочу есть", "I’m starving", id),
                new Card("Я наелся", "I’m full", id),
                new Card("Тебе следует есть больше здоровой пищи", "You should eat more healthy food", id),
                new Card("Я стараюсь не есть нездоровую пищу", "I avoid eating junk food", id),
                new Card("У меня аллергия на арахис", "I’m allergic to peanuts", id),
                new Card("Этот кофе слишком горький", "This coffee is too bitter", id),
                new Card("Давай перекусим", "Let’s grab a bite to eat", id),
                new Card("Я ем три раза в день", "I have three meals a day", id),
                new Card("Я обычно ем бутерброд на завтрак", "I usually have a sandwich for breakfast", id), 
                new Card("Я часто ем овощи-гриль на ужин", "I often have grilled vegetables for dinner", id),
                new Card("Мне следует сесть на диет", "I should go on a diet", id),
                new Card("Я не большой поклонник итальянской кухни", "I’m not a big fan of Italian cuisine", id),
                new Card("Она сладкоежка", "She has a sweet tooth", id), 
                new Card("Раньше я был привередлив в еде", "I used to be a fussy eater", id), 
                new Card("Он не может позволить себе питаться в кафе и ресторанах", "He can’t afford to eat out", id),
                new Card("Я предпочитаю домашнюю еду", "I prefer home-cooked meals", id), 
                new Card("Этот лимонад слишком кислый", "The lemonade is too sour", id),
            };
        }
    }

    /// <summary>
    /// Plain holder of the display data for one importable collection; it is passed whole as the
    /// command parameter so the import and profile commands can read PurchaseId and AccountName
    /// from it.
    /// </summary>
    public class CollectionFace : ViewModelBase
    {
        /// <summary>
        /// Copies each argument into the matching property with no checks, so null or empty values
        /// are stored as given.
        /// </summary>
        public CollectionFace(string purchaseId, string title, string image, string accountName, string flag, string countCards, string description)
        {
            PurchaseId = purchaseId;
            Title = title;
            Image = image;
            AccountName = accountName;
            Flag = flag;
            CountCards = countCards;
            Description = description;
        }

        /// <summary>
        /// Must equal one of the ImportViewModel constants for an import to add any cards.
        /// </summary>
        public string PurchaseId { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        public string AccountName { get; set; }
        public string Flag { get; set; }
        /// <summary>
        /// Display text rather than a number; nothing here checks it against the size of the list
        /// that is actually imported.
        /// </summary>
        public string CountCards { get; set; }
        public string Description { get; set; }
    }
}

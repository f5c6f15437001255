using System.Linq;
using System.Threading.Tasks;
using MemoryCard.Db.Models;
using SQLite;

namespace MemoryCard.Db
{
    public class DataBase
    {
        public SQLiteAsyncConnection Connection { get; }

        public AsyncTableQuery<Collect> Collections => Connection.Table<Collect>();

        public AsyncTableQuery<Card> Cards => Connection.Table<Card>();

        public DataBase(string path)
        {
            Connection = new SQLiteAsyncConnection(path);
            Connection.CreateTablesAsync<Collect, Card>().Wait();
        }

        /// <summary>
        /// Whether the collection already holds a card with this question and this answer, the
        /// card with the id exceptId aside.
        /// </summary>
        public async Task<bool> HasCard(long collectId, string nameFront, string nameBack, long exceptId = 0)
        {
            var cards = await Cards.Where(c => c.CollectId == collectId && c.Id != exceptId).ToListAsync();
            return cards.Any(c => (c.NameFront ?? "") == (nameFront ?? "") && (c.NameBack ?? "") == (nameBack ?? ""));
        }

        /// <summary>
        /// Saves the reversed card (sides and pictures swapped) in the card's collection and
        /// returns it, or returns null when the collection already holds it.
        /// </summary>
        public async Task<Card> AddReverse(Card card)
        {
            if (await HasCard(card.CollectId, card.NameBack, card.NameFront))
            {
                return null;
            }
            var reverse = new Card(card.NameBack, card.NameFront, card.CollectId)
            {
                PathPictureFront = card.PathPictureBack,
                PathPictureBack = card.PathPictureFront
            };
            await Connection.InsertAsync(reverse);
            return reverse;
        }
    }
}

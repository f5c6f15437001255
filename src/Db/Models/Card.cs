using System;
using SQLite;

namespace MemoryCard.Db.Models
{
    public class Card
    {
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        [Indexed]
        public long CollectId { get; set; }

        public string NameFront { get; set; }

        public string NameBack { get; set; }

        public string PathPictureFront { get; set; }

        public string PathPictureBack { get; set; }

        // Packs 1 to 7 of the spaced repetition; a new card starts in the first.
        public int NumberPack { get; set; } = 1;

        // Known answers in the current pack.
        public int HowMany { get; set; }

        // When the card is next due; a new card is due at once.
        public DateTime DateRepeat { get; set; } = DateTime.Now;

        public Card()
        {
        }

        public Card(string nameFront, string nameBack, long collectId)
        {
            NameFront = nameFront;
            NameBack = nameBack;
            CollectId = collectId;
        }
    }
}

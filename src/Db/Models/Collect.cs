using SQLite;

namespace MemoryCard.Db.Models
{
    public class Collect
    {
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        public string Name { get; set; }

        // A new collection is studied; the eye icon on CollectPage switches it off and on.
        public bool IsActive { get; set; } = true;
    }
}

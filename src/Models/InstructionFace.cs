/*
 * Holds the title, description and image name of one guide face; all three are set once in the
 * constructor and are read-only after.
 */
namespace MemoryCard.Models
{
    /// <summary>
    /// One face of the first-run guide.
    /// </summary>
    public class InstructionFace
    {
        public InstructionFace(string title, string description, string image)
        {
            Title = title;
            Description = description;
            Image = image;
        }

        public string Title { get; }
        public string Description { get; }
        public string Image { get; }
    }
}

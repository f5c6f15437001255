using System;
using System.Collections.Generic;
using System.Linq;
using MemoryCard.Db.Models;

namespace MemoryCard.Tools
{
    /// <summary>
    /// The card file: UTF-8 text, one card a line, question;answer split at the first ';'.
    /// </summary>
    public static class CardFile
    {
        /// <summary>
        /// The cards of the text's lines; a line without ';' or with an empty side is skipped.
        /// </summary>
        public static List<Card> Read(string text)
        {
            var cards = new List<Card>();
            foreach (var line in text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separator = line.IndexOf(';');
                if (separator < 0)
                {
                    continue;
                }
                string front = line.Substring(0, separator).Trim();
                string back = line.Substring(separator + 1).Trim();
                if (front.Length > 0 && back.Length > 0)
                {
                    cards.Add(new Card(front, back, 0));
                }
            }
            return cards;
        }

        public static string Write(IEnumerable<Card> cards)
        {
            return string.Concat(cards.Select(c => c.NameFront + ";" + c.NameBack + "\n"));
        }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MemoryCard.Models
{
    /// <summary>
    /// One bucket of InfoCollectionViewModel's progress: how many cards, its colour and its packs.
    /// </summary>
    public class Progress
    {
        private static readonly string[] _packs = { "1", "2", "3", "4", "5-7", "8+" };
        private static readonly ProgressColor[] _colors =
        {
            new ProgressColor(0xFF, 0x81, 0x6B),
            new ProgressColor(0xFF, 0xB3, 0x47),
            new ProgressColor(0xF2, 0xD7, 0x4E),
            new ProgressColor(0x9A, 0xD2, 0x6A),
            new ProgressColor(0x4F, 0xB2, 0x86),
            new ProgressColor(0x4A, 0x90, 0xD9)
        };
        private readonly List<int> _data;

        public Progress(List<int> data)
        {
            _data = data;
        }

        private Progress(int data, ProgressColor color, string numberPack)
        {
            Data = data;
            Color = color;
            NumberPack = numberPack;
        }

        public int Data { get; }

        public ProgressColor Color { get; }

        public string NumberPack { get; }

        /// <summary>
        /// One Progress for each bucket that holds a card.
        /// </summary>
        public ObservableCollection<Progress> Generate()
        {
            var progresses = new ObservableCollection<Progress>();
            for (int i = 0; i < _data.Count; i++)
            {
                if (_data[i] > 0)
                {
                    progresses.Add(new Progress(_data[i], _colors[i], _packs[i]));
                }
            }
            return progresses;
        }
    }

    /// <summary>
    /// A colour for the chart (byte R, G and B) that also binds to a Xamarin.Forms Color.
    /// </summary>
    public struct ProgressColor
    {
        public ProgressColor(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static implicit operator Xamarin.Forms.Color(ProgressColor color)
        {
            return Xamarin.Forms.Color.FromRgb(color.R, color.G, color.B);
        }
    }
}

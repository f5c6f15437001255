// Stands in for Microcharts' ChartEntry: one value of a chart and the colour it is drawn in.
using SkiaSharp;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float value)
        {
            Value = value;
        }

        public float Value { get; }

        public SKColor Color { get; set; }
    }
}

// Stands in for Microcharts' Chart: the entries a chart shows.
using System.Collections.Generic;

namespace Microcharts
{
    public abstract class Chart
    {
        public IEnumerable<ChartEntry> Entries { get; set; }
    }
}

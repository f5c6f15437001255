// Stands in for Microcharts' DonutChart: a chart drawn as a ring of its entries.
namespace Microcharts
{
    public class DonutChart : Chart
    {
    }
}

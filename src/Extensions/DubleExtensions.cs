/*
 * Clamps a double into the range min to max; when min exceeds max, max is returned.
 */
using System;
namespace MemoryCard.Extensions
{
    public static class DubleExtensions
    {
        public static double Clamp(this double self, double min, double max)
        {
            return Math.Min(max, Math.Max(self, min));
        }
    }
}

using System;
using System.Globalization;
using Xamarin.Forms;

namespace MemoryCard.Converters
{
    /// <summary>
    /// Turns true into false and back, so of two views bound to one flag only one shows.
    /// </summary>
    public class ReverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}

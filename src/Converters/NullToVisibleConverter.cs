using System;
using System.Globalization;
using Xamarin.Forms;

namespace MemoryCard.Converters
{
    /// <summary>
    /// False for null or empty text, so a view with nothing to show is hidden.
    /// </summary>
    public class NullToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && !(value is string text && text.Length == 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lock_It.Converters
{
    /// <summary>
    /// Full opacity for an item that can be locked, dimmed otherwise.
    /// </summary>
    public class CanLockOpacity : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? 1 : 0.3;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

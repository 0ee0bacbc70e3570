using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lock_It.Converters
{
    /// <summary>
    /// A selected item is framed in the accent colour; otherwise the frame is transparent.
    /// </summary>
    public class IsSelectedColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Color.FromHex("#EF9A33") : Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

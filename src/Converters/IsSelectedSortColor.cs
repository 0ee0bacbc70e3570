using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lock_It.Converters
{
    /// <summary>
    /// The accent colour for the selected sort (the int equals the parameter), else transparent.
    /// </summary>
    public class IsSelectedSortColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value == System.Convert.ToInt32(parameter) ? Color.FromHex("#EF9A33") : Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

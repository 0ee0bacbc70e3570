using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lock_It.Converters
{
    /// <summary>
    /// True for the selected sort (the int equals the parameter).
    /// </summary>
    public class IsSelectedSortBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value == System.Convert.ToInt32(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

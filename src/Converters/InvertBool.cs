/*
 * One-way converter that negates a bound bool.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lock_It.Converters
{
    /// <summary>
    /// The bool negated.
    /// </summary>
    public class InvertBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a bool, such as null, throws on the cast rather than giving
            // false.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

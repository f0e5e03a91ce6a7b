/*
 * Negates a bool; a null or non-bool value throws on the cast, and converting back always throws
 * NotImplementedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Monkeys.Converters
{
    public class BoolInverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}

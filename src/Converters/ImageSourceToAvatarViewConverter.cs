/*
 * Picks an avatar's content type: null, or a value whose ToString is empty, gives Default; any
 * other value, such as a link string, gives Custom. Converting back throws.
 */
using Syncfusion.XForms.AvatarView;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Monkeys.Converters
{
    public class ImageSourceToAvatarViewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => string.IsNullOrEmpty(value?.ToString()) ? ContentType.Default : ContentType.Custom;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}

/*
 * Maps a current step number to a boolean that is true only when it equals the step given as the
 * converter parameter; converting back throws.
 */
using System.Globalization;

namespace Mimelin.Client.Mobile.Converters
{
    public class StepVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int step = System.Convert.ToInt32(parameter);
            return (int)value == step;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

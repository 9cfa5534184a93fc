using System;
using System.Windows.Data;

namespace MoonyDesk.Converters
{
    /// <summary>
    /// Rounds to the nearest int in both directions, so 2.5 becomes 2 and 3.5 becomes 4 under
    /// Math.Round's banker's rounding. The value must be a boxed double or the cast throws.
    /// </summary>
    [ValueConversion(typeof(double), typeof(int))]
    public class DoubleToIntConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (int)Math.Round((double)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (int)Math.Round((double)value);
        }

        #endregion
    }
}

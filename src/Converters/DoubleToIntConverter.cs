using System;
using System.Windows.Data;

namespace MoonyDesk.Converters
{
    /// <summary>
    /// Rounds a double to the nearest int, so 2.5 becomes 2 and 3.5 becomes 4 under Math.Round's
    /// banker's rounding, and turns an int back into a double. The value must be a boxed double
    /// (a boxed int going back) or the cast throws.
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
            return (double)(int)value;
        }

        #endregion
    }
}

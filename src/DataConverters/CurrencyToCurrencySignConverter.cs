/*
 * A one-way WPF value converter that shows a Currency value as its currency sign.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Monetization.Payments;

namespace Monetization.DataConverters
{
    [ValueConversion(typeof(Currency), typeof(string))]
    public class CurrencyToCurrencySignConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Any input that is not a Currency, including null or an unset binding value, falls
            // back to the USD sign instead of failing.
            if (!(value is Currency))
            {
                return Currency.Usd.ToCurrencySign();
            }

            return ((Currency)value).ToCurrencySign();
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Sign strings are never parsed back into a Currency.
            throw new NotSupportedException();
        }
    }
}

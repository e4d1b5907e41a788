/*
 * Turns a CompareResultChangeType value into its display name for WPF binding, giving an empty
 * string for null; converting back always throws, so only one-way bindings can use it.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
   public class ChangeTypeToStringConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (value == null)
         {
            return string.Empty;
         }
         else
         {
            // This unboxing cast throws for any non-null value that is not a
            // CompareResultChangeType.
            return ((CompareResultChangeType)value).GetDisplayName();
         }
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotSupportedException("[Internal Error] Shouldn't call into ChangeTypeToStringConverter.ConvertBack function.");
      }
   }
}

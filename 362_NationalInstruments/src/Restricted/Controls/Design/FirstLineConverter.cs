using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace NationalInstruments.Restricted.Controls.Design
{
   /// <summary>
   /// Takes in a LabVIEW String (\r-delimited lines) 
   /// Returns a string with just its first line
   /// </summary>
   public class FirstLineConverter : IValueConverter
   {
      /// <inheritdoc />
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Only carriage returns split lines, so in "a\r\nb" the first line is "a" and in "a\nb"
         // it is the whole text; null gives an empty string.
         return value != null ? value.ToString().Split('\r').FirstOrDefault() : string.Empty;
      }

      /// <inheritdoc />
      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // This display-only conversion cannot run backwards.
         throw new NotSupportedException();
      }
   }
}

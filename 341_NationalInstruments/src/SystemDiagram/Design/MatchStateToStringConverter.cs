/*
 * WPF converter that turns a system document row into the tooltip text for its content's match
 * state. It returns null when the value is not a row or the row has no content.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
   internal class MatchStateToStringConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         var content = (value as SystemDocumentSctRowViewModel)?.Content;
         if (content == null)
         {
            return null;
         }
         return HardwareMatchingCommands.GetTooltipTextForMatchState(content);
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}

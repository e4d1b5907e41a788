/*
 * WPF converter that turns a system document row into an icon image, choosing the icon by the
 * property name passed as the converter parameter. "Detection" gives the hardware-detection icon.
 * "MatchState" gives a match-status icon for root hardware, or for nested content whose hardware
 * ancestry is partially matched. A row without content, a missing parameter, or a case with no
 * icon returns null.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using static NationalInstruments.Core.LocalizationHelpers;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
   internal class ContentToImageConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         VectorSourceColorizer iconSource = null;
         var content = (value as SystemDocumentSctRowViewModel)?.Content;
         var propertySymbolUsed = parameter as string;
         if (content == null || propertySymbolUsed == null)
         {
            return null;
         }

         if (propertySymbolUsed == "Detection".NotLocalized())
         {
            iconSource = content.GetIconResourceForHardwareDetection();
         }
         else if (propertySymbolUsed == "MatchState".NotLocalized())
         {
            // Content that is its own root ancestor is top-level hardware and gets the root match
            // icon. Other content gets a slot-content icon only when its ancestry is partially
            // matched.
            var rootContent = content.GetRootAncestorOrSelf();
            //If the content is the same then it's a hardware root icon.
            if (rootContent == content)
            {
               iconSource = content.GetIconForMatchStatus();
            }
            else if (IsParentContentPartiallyMatched(content, rootContent))
            {
               var matchState = content.GetMatchState();
               // A partially matched slot returns null straight away, so no icon is shown for it.
               if (content.IsKind<SlotKind>() && matchState.IsPartiallyMatched())
               {
                  return null;
               }
               iconSource = matchState.GetIconForSlotContentMatchStatus();
            }
         }

         if (iconSource == null)
         {
            return null;
         }
         return iconSource.LoadToImage().Image;
      }

      private bool IsParentContentPartiallyMatched(ISystemModelContent content, ISystemModelContent rootContent)
      {
         if (!IsPartiallyMatched(rootContent))
         {
            return false;
         }

         // Also checks the first hardware-kind ancestor, unless that ancestor is the root already
         // checked. For example, a slot under a partially matched module beneath a partially
         // matched root qualifies, while a module that is not partially matched blocks it.
         var parentContent = content.AncestorContent.OfKind<HardwareKind>().FirstOrDefault();
         if (parentContent != rootContent && !IsPartiallyMatched(parentContent))
         {
            return false;
         }
         return true;
      }

      private bool IsPartiallyMatched(ISystemModelContent content)
      {
         return content.GetMatchState().IsPartiallyMatched();
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}

/*
 * Entry configuration whose single service is an AbortingConverter built with the stored error
 * message. It returns no component descriptor, so these entries are never componentized, whatever
 * the file's componentize setting.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
   {
   public class AbortingConversionEntryConfiguration : ConversionEntryConfiguration
      {
      private readonly ConversionMessage _errorMessage;

      public AbortingConversionEntryConfiguration(ConversionMessage errorMessage)
         {
         _errorMessage = errorMessage;
         }

      public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
         {
         // Null replaces the base ShouldComponentize check, so componentization is off
         // unconditionally.
         return null;
         }

      public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
         {
         return new AbortingConverter(conversionEntry.Host, conversionEntry, _errorMessage).ToEnumerable();
         }
      }
   }

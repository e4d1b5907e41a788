/*
 * Entry configuration whose single service is a SkippingConverter carrying the stored message. It
 * returns no component descriptor, so skipped entries are never componentized, whatever the file's
 * componentize setting.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
   {
   public class SkippingConversionEntryConfiguration : ConversionEntryConfiguration
      {
      private readonly ConversionMessage _message;

      public SkippingConversionEntryConfiguration(ConversionMessage message)
         {
         _message = message;
         }

      public override ComponentElementDescriptor GetComponentDescriptor(ConversionEntryBuilder conversionEntryBuilder)
         {
         // Null replaces the base ShouldComponentize check unconditionally.
         return null;
         }

      public override IEnumerable<object> GetConversionEntryServices(ConversionEntry conversionEntry)
         {         
         return new SkippingConverter(conversionEntry.Host, conversionEntry, _message).ToEnumerable();
         }
      }
   }

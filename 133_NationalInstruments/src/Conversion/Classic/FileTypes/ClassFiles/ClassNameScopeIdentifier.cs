/*
 * Identifies a name scope by the exact ConversionEntryBuilder instance it wraps. Two identifiers
 * are equal only when they hold the same builder reference, and the hash comes from that builder,
 * so equal identifiers always hash alike.
 */
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Restricted.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.FileTypes.ClassFiles
   {
   internal class ClassNameScopeIdentifier : NameScopeIdentifier
      {
      private readonly ConversionEntryBuilder _classConversionEntryBuilder;

      public ClassNameScopeIdentifier(ConversionEntryBuilder classConversionEntryBuilder)
         {
         _classConversionEntryBuilder = classConversionEntryBuilder;
         }

      public override bool Equals(NameScopeIdentifier other)
         {
         var otherNameScope = other as ClassNameScopeIdentifier;
         // Reference comparison: two distinct builders never give equal scopes, and a null or
         // another identifier type compares unequal.
         return otherNameScope != null && ReferenceEquals(otherNameScope._classConversionEntryBuilder, _classConversionEntryBuilder);
         }

      public override int GetHashCode()
         {
         return _classConversionEntryBuilder.GetHashCode();
         }
      }
   }

/*
 * Default wizard settings provider: readiness is fixed at AllIncomplete, and the title is rebuilt
 * on every read from the title resource and the product version.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
   public class DefaultConversionFeatureSet : IConversionFeatureSetProvider
   {
      public CodeReadiness CodeReadiness
      {
         get
         {
            return CodeReadiness.AllIncomplete;
         }
      }

      public string ApplicationTitle
      {
         get
         {
            return ConversionWizardHelpers.GetConversionToolTitle();
         }
      }
   }
}

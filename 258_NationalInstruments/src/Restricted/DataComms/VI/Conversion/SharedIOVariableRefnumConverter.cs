/*
 * Lists the IO variable refnum class names for the shared variable converter base. It also
 * overrides SupportsRefnumType so that, while the IO variable feature toggle is off, no refnum is
 * accepted. The export metadata names that same toggle.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
   [Export(typeof(IRefnumConverter))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   [PartMetadata("ExportIdentifier", "DataComms.FeatureToggle.EnableIOVariables")]
   internal class SharedIOVariableRefnumConverter : SharedVariableRefnumConverterBase
   {
      protected override HashSet<string> SupportedRefnums
      {
         get
         {
            // A new set is built each time the property is read.
            return new HashSet<string>
                   {
                      "IOVariable",
                      "IOVariableContainer",
                      "IOVariableEngine"
                   };
         }
      }

      public override bool SupportsRefnumType(string className, string typeName)
      {
         // The toggle is checked first, so the base check runs only while IO variables are
         // enabled.
         return DataCommsFeatureToggles.IsEnableIOVariableEnabled && base.SupportsRefnumType(className, typeName);
      }
   }
}

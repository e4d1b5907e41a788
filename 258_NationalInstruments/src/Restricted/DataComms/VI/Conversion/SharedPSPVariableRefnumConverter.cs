/*
 * Overrides SupportedRefnums of the shared variable converter base with seven variable, PSP
 * variable, container and engine class names.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
   [Export(typeof(IRefnumConverter))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   internal class SharedPSPVariableRefnumConverter : SharedVariableRefnumConverterBase
   {
      protected override HashSet<string> SupportedRefnums
      {
         get
         {
            // Each read of the property builds a fresh set.
            return new HashSet<string>
                   {
                      "VariableObject",
                      "Variable",
                      "PSPVariable",
                      "VariableContainer",
                      "PSPVariableContainer",
                      "VariableEngine",
                      "PSPVariableEngine"
                   };
         }
      }
   }
}

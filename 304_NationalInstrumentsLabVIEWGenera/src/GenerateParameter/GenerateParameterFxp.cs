/*
 * Overrides GenerateParameterCxt so that the Fxp type maps to decimal instead of throwing, with
 * "Fxp" as its marshal suffix.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterFxp : GenerateParameterCxt
    {
        public override Type GetRawDotNetType()
        {
            return typeof(decimal);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Fxp";
        }
    }
}

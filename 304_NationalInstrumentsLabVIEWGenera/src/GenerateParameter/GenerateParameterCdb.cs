/*
 * Supplies Cmplx128 as the .NET type and "Cdb" as the marshal-method suffix, leaving all other
 * behaviour to GenerateParameterStructType.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    sealed class GenerateParameterCdb : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            return typeof(Interop.Cmplx128);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Cdb";
        }
    }
}

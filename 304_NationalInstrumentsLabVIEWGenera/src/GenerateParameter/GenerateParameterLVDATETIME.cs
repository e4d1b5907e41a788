/*
 * Supplies DateTime as the .NET type and "DateTime" as the marshal suffix, relying on
 * GenerateParameterStructType for everything else.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterLVDATETIME : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            return typeof(DateTime);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "DateTime";
        }
    }
}

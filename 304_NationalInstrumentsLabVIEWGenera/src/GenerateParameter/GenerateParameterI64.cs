/*
 * Signed 64-bit parameter: a .NET Int64 marshalled through the "Int64" DataMarshal methods, with
 * 8-byte opcodes from GenerateParameterInt64.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterI64 : GenerateParameterInt64
    {
        public override Type GetRawDotNetType()
        {
            return typeof(Int64);
        }

        protected override String GetMarshalMethodSuffix()
        {
            return "Int64";
        }
    }
}

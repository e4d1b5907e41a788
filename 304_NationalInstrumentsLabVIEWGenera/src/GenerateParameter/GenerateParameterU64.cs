/*
 * Unsigned 64-bit parameter: a .NET ulong marshalled through the "UInt64" DataMarshal methods,
 * with GenerateParameterInt64's 8-byte opcodes.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterU64 : GenerateParameterInt64
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(ulong);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "UInt64";
        }

        #endregion
    }
}

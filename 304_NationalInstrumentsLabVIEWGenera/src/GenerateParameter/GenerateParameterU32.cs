/*
 * Unsigned 32-bit parameter: a .NET UInt32 marshalled through the "UInt32" methods, sharing
 * GenerateParameterInt32's 4-byte opcodes and the base class's IL.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterU32 : GenerateParameterInt32
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(UInt32);
        }

        protected override String GetMarshalMethodSuffix()
        {
            return "UInt32";
        }

        #endregion
    }
}

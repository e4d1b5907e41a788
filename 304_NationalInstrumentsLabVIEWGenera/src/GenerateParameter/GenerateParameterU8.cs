/*
 * Unsigned 8-bit parameter: a .NET Byte marshalled through the "Byte" DataMarshal methods, with
 * GenerateParameterInt8's 1-byte opcodes.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterU8 : GenerateParameterInt8
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(Byte);
        }

        protected override String GetMarshalMethodSuffix()
        {
            return "Byte";
        }
        #endregion
    }
}

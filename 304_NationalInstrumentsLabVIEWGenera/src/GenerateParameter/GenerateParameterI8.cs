/*
 * Signed 8-bit parameter: a .NET sbyte marshalled through the "SByte" DataMarshal methods, with
 * 1-byte opcodes from GenerateParameterInt8.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterI8 : GenerateParameterInt8
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(sbyte);
        }

        protected override String GetMarshalMethodSuffix()
        {
            return "SByte";
        }
        #endregion
    }
}

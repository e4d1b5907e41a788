/*
 * Single-precision parameter: a .NET float marshalled through DataMarshal's "Sgl" methods, with
 * 4-byte Ldind_R4/Stind_R4 overriding GenerateParameterStructType's throwing opcodes.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
     class GenerateParameterSgl : GenerateParameterStructType
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(float);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Sgl";
        }

        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_R4;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_R4;
        }

        #endregion
    }
}

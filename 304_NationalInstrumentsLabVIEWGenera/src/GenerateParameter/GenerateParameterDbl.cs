/*
 * Double parameter: a .NET double marshalled through DataMarshal's "Dbl" methods, with 8-byte
 * Ldind_R8/Stind_R8 overriding GenerateParameterStructType's throwing opcodes.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    sealed class GenerateParameterDbl : GenerateParameterStructType
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(double);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Dbl";
        }

        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_R8;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_R8;
        }

        #endregion
    }
}

/*
 * Boolean parameter: a .NET bool marshalled through DataMarshal's "Boolean" methods, with 4-byte
 * Ldind_I4/Stind_I4 overriding the throwing opcodes of GenerateParameterStructType.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterBool : GenerateParameterStructType
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(bool);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Boolean";
        }

        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_I4;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_I4;
        }

        #endregion
    }
}

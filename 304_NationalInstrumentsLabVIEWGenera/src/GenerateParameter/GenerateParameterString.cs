/*
 * String parameter that uses the base class's IL with the "String" marshal methods; its load and
 * store opcodes are the same object-reference opcodes that GenerateParameterRefType already gives.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterString : GenerateParameterRefType
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(string);
        }

        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_Ref;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_Ref;
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "String";
        }

        #endregion
    }
}

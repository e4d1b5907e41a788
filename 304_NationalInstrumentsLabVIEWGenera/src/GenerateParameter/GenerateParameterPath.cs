/*
 * Supplies Interop.LVPath as the .NET type and "Path" as the marshal suffix. It overrides the load
 * and store opcodes with Ldind_Ref and Stind_Ref, so by-reference values move as object
 * references.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterPath : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            return typeof(Interop.LVPath);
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
            return "Path";
        }
    }
}

/*
 * Supplies Interop.LVDataAcquisitionChannel as the .NET type with the suffix
 * "LVDataAcquisitionChannel". It overrides the load and store opcodes with Ldind_Ref and
 * Stind_Ref, so by-reference values move as object references.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterLVDataAcquisitionChannel : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            return typeof(Interop.LVDataAcquisitionChannel);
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
            return "LVDataAcquisitionChannel";
        }
    }
}

/*
 * Supplies Cmplx64 as the .NET type and "Csg" as the marshal suffix. It also overrides the
 * indirect load and store opcodes with Ldind_R8 and Stind_R8 for values read or written through a
 * reference.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    sealed class GenerateParameterCsg : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            return typeof(Interop.Cmplx64);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Csg";
        }

        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_R8;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_R8;
        }
    }
}

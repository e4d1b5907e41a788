/*
 * Describes a variant parameter on the GenerateParameterRefType path, with Interop.LVVariant as
 * its type and "Variant" as its suffix. It uses Ldind_Ref and Stind_Ref for by-reference access.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterVariant : GenerateParameterRefType
    {
        public override Type GetRawDotNetType()
        {
            return typeof(Interop.LVVariant);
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
            return "Variant";
        }
    }
}

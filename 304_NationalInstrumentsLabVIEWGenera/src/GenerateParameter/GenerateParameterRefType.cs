/*
 * Indirect load and store of object references, Ldind_Ref/Stind_Ref, for reference-typed
 * parameters such as arrays and strings.
 */
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    abstract class GenerateParameterRefType : GenerateParameterBase
    {
        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_Ref;
        }
        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_Ref;
        }
    }
}

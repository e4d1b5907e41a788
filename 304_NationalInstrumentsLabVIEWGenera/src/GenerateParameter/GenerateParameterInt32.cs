/*
 * 4-byte Ldind_I4/Stind_I4 for 32-bit parameters; because this class derives straight from
 * GenerateParameterBase, these opcodes drive the base class's by-ref loads and stores.
 */
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    abstract class GenerateParameterInt32 : GenerateParameterBase
    {
        #region class implementation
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

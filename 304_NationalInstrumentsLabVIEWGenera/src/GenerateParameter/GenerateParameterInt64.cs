/*
 * 8-byte Ldind_I8/Stind_I8 for 64-bit parameters, shared by signed and unsigned, since the same 8
 * bytes are moved either way.
 */
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    abstract class GenerateParameterInt64 : GenerateParameterStructType
    {
        #region class implementation
        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_I8;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_I8;
        }
        #endregion
    }
}

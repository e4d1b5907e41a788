/*
 * 1-byte indirect load and store shared by the 8-bit parameter kinds; Ldind_I1 sign-extends the
 * loaded byte to a 32-bit stack value.
 */
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    abstract class GenerateParameterInt8 : GenerateParameterStructType
    {
        #region class implementation
        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_I1;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_I1;
        }
        #endregion
    }
}

/*
 * Shared 2-byte indirect load and store for 16-bit parameters; Ldind_I2 sign-extends, and
 * GenerateParameterU16 replaces it with Ldind_U2 for its loads.
 */
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    abstract class GenerateParameterInt16 : GenerateParameterStructType
    {
        #region class implementation


        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_I2;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_I2;
        }

        #endregion
    }
}

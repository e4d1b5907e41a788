/*
 * Unsigned 16-bit parameter: a .NET UInt16 marshalled through the "UInt16" methods. Loads use
 * Ldind_U2, so values above 32767 are zero-extended; the inherited Stind_I2 writes the same two
 * bytes for either sign.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterU16 : GenerateParameterInt16
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(UInt16);
        }

        protected override String GetMarshalMethodSuffix()
        {
            return "UInt16";
        }

        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_U2;
        }   
    
        #endregion
    }
}

/*
 * Signed 32-bit parameter: a .NET int marshalled through the "Int32" methods; through
 * GenerateParameterInt32 it uses the base class's IL and 4-byte opcodes.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterI32 : GenerateParameterInt32
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(int);
        }

        protected override String GetMarshalMethodSuffix()
        {
            return "Int32";
        }
        #endregion
    }
}

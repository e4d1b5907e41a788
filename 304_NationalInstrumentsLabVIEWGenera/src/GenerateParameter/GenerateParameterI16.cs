/*
 * Signed 16-bit parameter: a .NET Int16 marshalled through the "Int16" DataMarshal methods, with
 * 2-byte opcodes from GenerateParameterInt16.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterI16 : GenerateParameterInt16
    {
        #region class implementation
        public override Type GetRawDotNetType()
        {
            return typeof(Int16);
        }

        protected override string GetMarshalMethodSuffix()
       {
           return "Int16";  
       }


        #endregion
    }
}

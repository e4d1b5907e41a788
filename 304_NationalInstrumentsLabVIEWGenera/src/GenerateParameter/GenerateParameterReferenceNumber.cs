/*
 * Supplies Interop.LVReferenceNumber as the .NET type and "ReferenceNumber" as the marshal suffix,
 * the same suffix that GenerateParameterNonPrimDotNetType uses.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterReferenceNumber : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            return typeof(Interop.LVReferenceNumber);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "ReferenceNumber";
        }
    }
}

/*
 * Marks the Ext type as unsupported: GetRawDotNetType always throws VIAssemblyException, while the
 * marshal suffix is "Ext"; everything else comes from the base class.
 */
using System;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterExt : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            throw new VIAssemblyException(Exceptionstrings.DataTypeNotSupport);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Ext";
        }
    }
}

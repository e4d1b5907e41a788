/*
 * Marks the Cxt type as unsupported: GetRawDotNetType always throws VIAssemblyException, while the
 * marshal suffix is "Cxt"; GenerateParameterFxp derives from this class.
 */
using System;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterCxt : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            throw new VIAssemblyException(Exceptionstrings.DataTypeNotSupport);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Cxt";
        }
    }
}

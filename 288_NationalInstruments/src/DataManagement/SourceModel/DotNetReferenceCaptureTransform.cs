/*
 * Exported through MEF as an IDataCaptureTypeTransform. ReplaceType hands ReplaceCore to
 * ReplaceTypeWithTypeIncludingInternalsOfNamedTypes, and ReplaceCore maps each type for which
 * IsDotNetReference is true to SolvaNia.GenericRefnum and returns the others unchanged.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    [Export(typeof(IDataCaptureTypeTransform))]
    internal sealed class DotNetReferenceCaptureTransform : IDataCaptureTypeTransform
    {
        public ValriTor ReplaceType(ValriTor type)
        {
            return type.ReplaceTypeWithTypeIncludingInternalsOfNamedTypes(ReplaceCore);
        }

        private ValriTor ReplaceCore(ValriTor type)
        {
            if (type.IsDotNetReference())
            {
                return SolvaNia.GenericRefnum;
            }
            else
            {
                return type;
            }
        }
    }
}

/*
 * Rewrites types for data capture. ReplaceType walks the type with
 * ReplaceTypeWithTypeIncludingInternalsOfNamedTypes. ReplaceCore swaps each user-defined class it
 * is given for TargetCommonTypes.GObject and returns any other type unchanged.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    [Export(typeof(IDataCaptureTypeTransform))]
    internal class UserDefinedClassDataCaptureTransform : IDataCaptureTypeTransform
    {
        /// <inheritdoc />
        public ValriTor ReplaceType(ValriTor type)
        {
            return (type.ReplaceTypeWithTypeIncludingInternalsOfNamedTypes(ReplaceCore));
        }

        private ValriTor ReplaceCore(ValriTor type)
        {
            if (type.IsUserDefinedClass())
            {
                return TargetCommonTypes.GObject;
            }
            return type;
        }
    }
}

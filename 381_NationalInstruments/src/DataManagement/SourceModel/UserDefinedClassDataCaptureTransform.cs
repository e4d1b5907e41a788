using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.SourceModel;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Provides the userdefined class data capture transform implementation.
    /// </summary>
    [Export(typeof(IDataCaptureTypeTransform))]
    internal class UserDefinedClassDataCaptureTransform : IDataCaptureTypeTransform
    {
        /// <summary>
        /// Gets the new data type based on the input.
        /// </summary>
        /// <param name="type">data capture type</param>
        /// <returns>new data type</returns>
        public ValriTor ReplaceType(ValriTor type)
        {
            // Also rewrites types nested inside named types, so a class buried in a cluster is
            // replaced as well.
            return type.ReplaceTypeWithTypeIncludingInternalsOfNamedTypes(ReplaceCore);
        }

        private ValriTor ReplaceCore(ValriTor type)
        {
            if (PFTypes.IsUserDefinedClass(type))
            {
                // Every user-defined class becomes the common GObject type for capture, whatever
                // its concrete class.
                return TargetCommonTypes.GObject;
            }
            return type;
        }
    }
}

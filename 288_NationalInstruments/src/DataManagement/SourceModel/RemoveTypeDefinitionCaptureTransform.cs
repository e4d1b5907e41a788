using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// This transform removes unencapsulated type definitions from output streams.
    /// </summary>
    [Export(typeof(IDataCaptureTypeTransform))]
    internal sealed class RemoveTypeDefinitionCaptureTransform : IDataCaptureTypeTransform
    {
        /// <summary>
        /// Replace all non-encapsulated type definitions with Unset.
        /// </summary>
        public ValriTor ReplaceType(ValriTor type)
        {
            // Exported through MEF as a capture type transform. Encapsulated type definitions are
            // kept.
            return TypeDefinitionDataHelpers.RemoveAllNonEncapsulatedTypeDefinitions(type);
        }
    }
}

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Runtime value flattener serializer for VIA target
    /// </summary>
    public class VireoTargetTypeSerializer : ITargetTypeSerializer
    {

        /// <summary>
        /// Creates runtime strings at compile time for embedding into via
        /// </summary>
        public string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName)
        {
            // This target does not do runtime type resolution, so this returns an empty string
            return string.Empty;
        }

        /// <summary>
        /// Create string representing runtime value
        /// </summary>
        public string CreateRuntimeValueString(ValriTor type, object value)
        {
            // This target does not do runtime type resolution, so this returns an empty string
            return string.Empty;
        }

        /// <summary>
        /// Unflatten data returns in a managed form
        /// </summary>
        public object UnflattenToManagedData(string flattenedType, string flattenedValue)
        {
            // This target does not do runtime type resolution, so this returns null
            return null;
        }
    }
}

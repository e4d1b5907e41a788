using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Exported under its concrete type too, so it can be imported directly as well as among the
    /// serializer helpers.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(DotNetReferenceNativeExecutionJsonSerializerHelper))]
    [Export(typeof(IRefnumNativeExecutionJsonSerializerHelper))]
    /// <summary>
    /// Helper methods to call the RefnumNativeExecutionJsonSerializer for dot net refnums.
    /// </summary>
    public class DotNetReferenceNativeExecutionJsonSerializerHelper : IRefnumNativeExecutionJsonSerializerHelper
    {
        /// <summary>
        /// Indicates whether the helper can handle serializing/deserializing of a given refnum type.
        /// </summary>
        /// <param name="refnumType">Refnum type to check if this helper instance handles.</param>
        /// <returns>True if the helper instance serializes/deserializes the specified refnum type.</returns>
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            return refnumType.IsDotNetReference();
        }

        /// <summary>
        /// Gets any extra information needed for execution for a given refnum type.
        /// </summary>
        /// <param name="refnumType">The refnum type.</param>
        /// <returns>NativeExecutionInformation for the given refnum type.</returns>
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            // The assembly persisted name and user-defined name are serialized with the refnum so
            // the .NET type can be resolved at run time.
            return RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.DotNetReference,
                refnumType.GetDotNetAssemblyPersistedName(), refnumType.GetUserDefinedName());
        }
    }
}
